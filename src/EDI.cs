/*
 * Implements the EDI unit dialog on top of the shared UnitOps water-analysis form. The first tab
 * edits a feed ion composition, and the second holds input parameters in dgrdEDI1 and calculated
 * outputs in dgrdEDI3. On load, the composition comes from the located feed stream or, failing
 * that, from an ion library; both parameter grids are filtered copies of WinflowsData.EDI, or of
 * DAL data when that table is empty. Editing ions, pH, alkalinity, temperature or TDS re-derives
 * the other columns, the totals and the molal values copied into the stream. Once cation and anion
 * totals match, Commit and Calculate are enabled. Calculate writes the grids back into
 * WinflowsData.EDI in internal units, fills stream 43, runs CalcsHelper.CalculateEDI and reloads
 * both grids in display units.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AppUI.Data;
using AppUI.Utility;
using System.IO;
using System.Collections;
using AppUI;

namespace AppUI
{
    /// <summary>
    /// Summary description for EDI.
    /// </summary>
    public class EDI : UnitOps
    {
        /// <summary>
        /// True while UnitOps_Load is running. It stops cmbIonLibrary_SelectedIndexChanged from
        /// reloading the composition during setup, and it gates the stream-43 fill in
        /// btnCalculate_Click.
        /// </summary>
        private bool m_isStatus;
        /// <summary>
        /// Passed to Utilities.CalculateMolalForIons as its balanced flag.
        /// </summary>
        private bool m_isBalanced;
        /// <summary>
        /// Static, so the counter is shared by every EDI instance. CellEndEdit raises it to 1 only
        /// while it handles an edit, and CalcMolalForIons reads it to decide whether to refresh the
        /// totals.
        /// </summary>
        private static int CountEditEventGrid;
        /// <summary>
        /// Density estimate returned by the last CalcMolalForIons call.
        /// </summary>
        private double guessDensity;
        private double tdsOld;
        private double tdsNew;
        /// <summary>
        /// TDS returned by Utilities.CalculateMolalForIons. Balance writes it into lblTDS, in its
        /// finally block.
        /// </summary>
        private double tds;
        /// <summary>
        /// Each Old/New pair holds a box value captured on Enter and compared on Leave. The
        /// matching Leave handler rebalances only when the two differ.
        /// </summary>
        private double alkOld;
        private double alkNew;
        private double pHOld;
        private double pHNew;
        private double tempOld;
        private double tempNew;
        /// <summary>
        /// Lower limit, in internal flow units, for the product-flow and flow-per-stack rows in
        /// ValidateEDI. It is converted to the display unit and rounded to two decimals before
        /// comparing.
        /// </summary>
        private double productFlow = 0.0004731765;		// 0.125 GPM
        /// <summary>
        /// Upper limit for the flow-per-stack row in ValidateEDI, converted and rounded the same
        /// way as productFlow.
        /// </summary>
        private double flowPerStack = 0.001261804;		// 0.333 GPM
        /// <summary>
        /// Flow of the selected feed stream. LoadEDIValueGrid uses it to fill input row 1 when that
        /// row is zero.
        /// </summary>
        private double inputFlow;
        /// <summary>
        /// Internal-unit flow from the output row whose ParamId is 16, captured by
        /// UpdateDatasetEDI. It stays 0 when no such flow row exists.
        /// </summary>
        private double outputFlow;
        /// <summary>
        /// Composition most recently loaded from an ion library by the combo box handler.
        /// </summary>
        public DataTable dtIonComposition;
        /// <summary>
        /// EDI parameter rows from DAL.GetEDIData. They are used only when WinflowsData.EDI has no
        /// rows.
        /// </summary>
        public DataTable dtEDI = new DataTable();
        public DataTable dtStreamComposition;

        /// <summary>
        /// Data access object used for EDI parameters, ion library lists and library compositions.
        /// </summary>
        private DAL objEdi = new DAL();

        /// <summary>
        /// EDIID value that FilterTableRecords keeps in both grids.
        /// </summary>
        private int m_ediID;
        /// <summary>
        /// Stream that feeds this unit. It is 0 when the composition came from an ion library
        /// because the stream had no usable ions.
        /// </summary>
        public int StreamID;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.DataGridView dgrdEDI1;
        private System.Windows.Forms.DataGridView dgrdEDI3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Button btnCommit;
        private System.Windows.Forms.Button btnBalance;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnAddCl;
        private System.Windows.Forms.Button btnAddNa;
        private System.Windows.Forms.ComboBox cmbIonLibrary;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Button btnCalculate;

        /// <summary>
        /// Parameterless constructor. It only builds the controls, so m_ediID stays 0.
        /// </summary>
        public EDI()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Passes the project and mode flags to UnitOps and stores the EDI id before building the
        /// controls.
        /// </summary>
        public EDI(int projId, bool isNew, bool isWizard, int ediID)
            : base(projId, isNew, isWizard)
        {
            m_ediID = ediID;
            InitializeComponent();
        }


        /// <summary>
        /// Adapts the base water-analysis layout for EDI, loads the feed, fills both parameter
        /// grids, and enables Commit and Calculate if the feed is already balanced. Any exception
        /// is swallowed. In that case m_isStatus stays true, so later library selections will not
        /// reload the grid.
        /// </summary>
        protected override void UnitOps_Load(object sender, System.EventArgs e)
        {
            // Must be set before base.UnitOps_Load and LoadFeedData. Binding and selecting
            // cmbIonLibrary fires SelectedIndexChanged, which must not reload the composition
            // mid-setup.
            m_isStatus = true;
            base.UnitOps_Load(sender, e);
            this.Text = "EDI";
            this.groupBox11.Text = "EDI Feed Water Analysis";
            this.tabPage2.Text = "EDI";
            // Hides the SDI and recovery fields that the base form shows for other units.
            d.Visible = false;
            this.lblSDI.Visible = false;
            Recovery.Visible = false;
            this.lblRecovery.Visible = false;
            dgrdWaterWork.Top = 38;
            cmbIonLibrary.Top = 12;
            label109.Top = 15;
            label17.Text = UnitHelper.GetUnitName((int)MeasureUnitType.Pressure, UnitHelper.PresUnit);
            Temperature.Text += " (" + UnitHelper.GetUnitName((int)MeasureUnitType.Temperature, UnitHelper.TempUnit) + ")";
            try
            {
                // These handlers are attached here rather than in InitializeComponent because
                // dgrdWaterWork belongs to the base form.
                this.dgrdWaterWork.CellEndEdit += new DataGridViewCellEventHandler(dgrdWaterWork_CellEndEdit);
                this.dgrdWaterWork.DataError += new DataGridViewDataErrorEventHandler(dgrdWaterWork_DataError);
                dgrdWaterWork.ReadOnly = false;
                // Runs before the grids are loaded because LoadEDIValueGrid reads inputFlow and
                // lblTemperature, which LoadFeedData sets.
                LoadFeedData();
                // DAL data is fetched every time but is only a fallback. LoadEDIValueGrid and
                // LoadOutputGrid prefer WinflowsData.EDI when it has rows.
                dtEDI = objEdi.GetEDIData();
                LoadEDIValueGrid(dtEDI);
                LoadOutputGrid(dtEDI);
                lblTotalAlkalinity.ReadOnly = false;
                lblTDS.ReadOnly = false;
                lblTemperature.ReadOnly = false;
                lblPH.ReadOnly = false;
                // Puts the four composition buttons on btnCommit's row at fixed x positions.
                this.btnClear.Top = this.btnAddNa.Top = this.btnAddCl.Top = this.btnBalance.Top = this.btnCommit.Top;
                this.btnClear.Left = 9;
                this.btnAddNa.Left = 210;
                this.btnAddCl.Left = 320;
                this.btnBalance.Left = 430;
                // Treats the feed as balanced when the cation meq/l total is positive and equals
                // the anion total after rounding to four decimals. For example, 5.00003 and
                // 5.00001 both round to 5.0000.
                if (Utilities.GetValue(((this.dgrdWaterWork.DataSource as DataTable).Select("ion like 'Total Cations*'"))[0]["meq/l"]) > 0 && Math.Round(Utilities.GetValue(((this.dgrdWaterWork.DataSource as DataTable).Select("ion like 'Total Cations*'"))[0]["meq/l"]), 4) == Math.Round(Utilities.GetValue(((this.dgrdWaterWork.DataSource as DataTable).Select("ion like 'Total Anions*'"))[0]["meq/l"]), 4))
                {
                    this.btnCommit.Enabled = true;
                    btnBalance.Enabled = false;
                    this.btnCalculate.Enabled = true;
                }
                // Cleared only after setup succeeds. From here on, a library change in the combo
                // box reloads the composition.
                m_isStatus = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles bad input in the mg/l, meq/l and ppm columns (indices 2–4). If the edited text
        /// does not parse as a float, it shows a message and cancels, which keeps the cell in edit
        /// mode.
        /// </summary>
        private void dgrdWaterWork_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.ColumnIndex == 2 || e.ColumnIndex == 3 || e.ColumnIndex == 4)
            {
                float result = 0;
                bool err = float.TryParse(dgrdWaterWork[e.ColumnIndex, e.RowIndex].EditedFormattedValue.ToString(), out result);
                if (!err)
                {
                    MessageBox.Show("Number Expected.", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// After any cell edit, re-derives the other unit columns of that row from the edited
        /// column, recomputes the totals and refreshes saturation. A mg/l value outside 0–100000 is
        /// first reset to Globals.ZeroValue.
        /// </summary>
        private void dgrdWaterWork_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 2)
            {
                float result = 0;
                bool err = float.TryParse(dgrdWaterWork[e.ColumnIndex, e.RowIndex].EditedFormattedValue.ToString(), out result);
                if (err)
                    if (result < 0 || result > 100000)
                    {
                        // Only parseable values are range-checked here. Unparseable text is
                        // handled by dgrdWaterWork_DataError.
                        MessageBox.Show("mg/l value must range between 0 - 100000", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        ((DataGridView)sender).Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Globals.ZeroValue.ToString("0.00");
                    }
            }
            // The counter is 1 only on the outermost pass, so a nested CellEndEdit raised by the
            // value changes below skips the recalculation. CalcMolalForIons also reads it.
            CountEditEventGrid++;
            if (CountEditEventGrid == 1)
            {
                UpdateRowValues(e.RowIndex, e.ColumnIndex);
                UpdateSum();
                CalcSaturation(0);
                CountEditEventGrid = 0;
            }
            // Reset again unconditionally so a nested pass cannot leave the counter above 0.
            CountEditEventGrid = 0;
        }

        /// <summary>
        /// Chooses the feed stream from WinflowsData.EDILocator and fills the library combo. It
        /// then loads either the stream's composition and properties or, if that stream has no
        /// dissolved solids, the first library composition with default properties. Finally it
        /// balances the composition or computes saturation for it.
        /// </summary>
        private void LoadFeedData()
        {
            float temperature = 0;
            float pH = 0, SDI = 0;
            float tds = 0, alk = 0, fouling = 0;
            int recoveryRate = 0;
            int streamId = 0;

            // With no locator row, streamId stays 0.
            if (WinflowsData.EDILocator.Rows.Count > 0)
            {
                streamId = Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]);
                // Locator 32 is kept as is, 46 is remapped to 49 and 47 to 52. Any other value is
                // used unchanged.
                if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 32)
                {
                    streamId = 32;
                }
                if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 46)
                {
                    streamId = 49;
                }
                else if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 47)
                {
                    streamId = 52;
                }
            }

            // Bound before the composition is chosen because the fallback branch reads
            // SelectedValue. SelectedIndex 0 fires the change handler, which m_isStatus keeps
            // inert during load.
            DataTable dtIon = objEdi.FillIonLibraryCombo(2);
            cmbIonLibrary.DisplayMember = "Name";
            cmbIonLibrary.ValueMember = "IonLibraryId";
            cmbIonLibrary.DataSource = dtIon;
            cmbIonLibrary.SelectedIndex = 0;

            // Reads the stream's ions. A TDS of zero or less means the stream carries nothing, and
            // the library fallback is used instead.
            dtStreamComposition = StreamsHelper.GetStreamCompositionForOutput(streamId);
            double dTDSIon = Utilities.CalculateTDS(dtStreamComposition);
            if (dTDSIon <= 0)
            {
                // Uses the first library entry selected above. Converting SelectedValue assumes
                // the bound table has at least one row.
                int currLibId = Convert.ToInt32(cmbIonLibrary.SelectedValue.ToString());
                dtStreamComposition = objEdi.FillIonCompositionEDI(currLibId);

                lblTemperature.Text = UnitHelper.ToExtTemp(25, UnitHelper.TempUnit).ToString();
                lblPH.Text = "7";
                lblTDS.Text = Utilities.GetValue("0.00").ToString("0.00"); ;
                lblSDI.Text = "4";
                lblFouling.Text = Utilities.GetValue("0.90").ToString("0.00"); ;
                lblRecovery.Text = "75";
                lblTotalAlkalinity.Text = Utilities.GetValue("120.00").ToString("0.00"); ;
                // 0 marks a library-sourced feed. Later code then balances instead of reading
                // stream properties.
                StreamID = 0;
            }
            else
            {
                // Each stream property falls back to a fixed default when it is zero or negative:
                // 25 degrees in internal units, pH 7 and SDI 4.
                temperature = StreamsHelper.GetStreamTemperature(streamId);
                if (temperature <= 0)
                {
                    lblTemperature.Text = UnitHelper.ToExtTemp(25, UnitHelper.TempUnit).ToString(); ;
                }
                else
                {
                    lblTemperature.Text = UnitHelper.ToExtTemp(temperature, UnitHelper.TempUnit).ToString("0.00");
                }

                pH = StreamsHelper.GetStreampH(streamId);
                if (pH <= 0)
                {
                    lblPH.Text = "7";
                }
                else
                {
                    lblPH.Text = pH.ToString();
                }
                SDI = StreamsHelper.GetStreamSDI(streamId);
                if (SDI <= 0)
                {
                    lblSDI.Text = "4";
                }
                else
                {
                    lblSDI.Text = SDI.ToString();
                }

                // A missing TDS shows as 0.00, and a missing alkalinity leaves the box empty
                // rather than using a default.
                tds = StreamsHelper.GetStreamTDS(streamId);
                if (tds > 0)
                {
                    lblTDS.Text = tds.ToString("0.00");
                }
                else
                {
                    lblTDS.Text = Utilities.GetValue("0.00").ToString("0.00");
                }

                alk = StreamsHelper.GetStreamAlkalinity(streamId);
                if (alk > 0)
                {
                    lblTotalAlkalinity.Text = alk.ToString("0.00");
                }
                else
                {
                    lblTotalAlkalinity.Text = "";
                }
                // The recovery column comes from the mapped stream id first (47 uses Recovery1, 48
                // uses Recovery2), and otherwise from the flowsheet layout. When nothing matches,
                // recoveryRate stays 0 and the display falls back to 75.
                if (streamId == 47)
                {
                    recoveryRate = Convert.ToUInt16(WinflowsData.FlowSpecification.Rows[0]["Recovery1"]);
                }
                else if (streamId == 48)
                {
                    recoveryRate = Convert.ToUInt16(WinflowsData.FlowSpecification.Rows[0]["Recovery2"]);
                }
                else if (FlowsheetData.isSingleStage)
                {
                    recoveryRate = Convert.ToUInt16(WinflowsData.FlowSpecification.Rows[0]["Recovery1"]); ;
                }
                else if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage)
                {
                    recoveryRate = Convert.ToUInt16(WinflowsData.FlowSpecification.Rows[0]["Recovery2"]);
                }
                else if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
                {
                    recoveryRate = Convert.ToUInt16(WinflowsData.FlowSpecification.Rows[0]["Recovery3"]);
                }
                if (recoveryRate <= 0)
                {
                    lblRecovery.Text = "75";
                }
                else
                {
                    lblRecovery.Text = recoveryRate.ToString();
                }

                if (fouling <= 0)
                {
                    lblFouling.Text = "0.90";
                }
                else
                {
                    lblFouling.Text = fouling.ToString();
                }

                // Only in this branch does StreamID point at a real stream, so UpdateStreamData
                // writes molal values back into it.
                StreamID = streamId;
            }
            // For a library feed this reads the flow of stream 0.
            inputFlow = StreamsHelper.GetStreamFlow(StreamID);
            // An empty composition leaves the grid unloaded and skips both the balance and the
            // saturation step.
            if (dtStreamComposition.Rows.Count > 0)
            {
                LoadIonCompositionGrid(dtStreamComposition);
                // A library composition has no stream data yet, so it is balanced. Balance also
                // writes the resulting molal values into the stream, and its errors are ignored
                // here.
                if (StreamID == 0)
                {
                    try
                    {
                        Balance();

                    }
                    catch (ApplicationException)
                    {
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    // Called twice with the stream's ionic strength and temperature, the second
                    // time with the extra flag set. CalcSaturation then uses the results.
                    Utilities.CalculateActCoefAndKii(AppUI.Data.StreamsHelper.CalculateStreamIS(StreamID), temperature);
                    Utilities.CalculateActCoefAndKii(AppUI.Data.StreamsHelper.CalculateStreamIS(StreamID), temperature, true);
                    CalcSaturation(StreamID);
                }
            }
        }

        /// <summary>
        /// Binds dgrdEDI1 to the ParamType 1 rows for this EDI id and styles it. It converts stored
        /// internal values to display units, replaces rows 3 and 5 with fixed-choice combo cells,
        /// makes rows 6–14 read-only, and highlights the editable rows 0–5. The row indices assume
        /// the filtered table has at least 15 rows in a fixed order.
        /// </summary>
        protected virtual void LoadEDIValueGrid(DataTable dtedi)
        {
            // WinflowsData.EDI is copied, so edits in the grid never touch it until
            // UpdateDatasetEDI rebuilds it.
            if (WinflowsData.EDI.Rows.Count > 0)
            {
                dgrdEDI1.DataSource = FilterTableRecords(WinflowsData.EDI.Copy(), 1, m_ediID);
            }
            else
            {
                dgrdEDI1.DataSource = FilterTableRecords(dtedi, 1, m_ediID);
            }

            dgrdEDI1.Columns["EDIID"].Visible = false;
            dgrdEDI1.Columns["EDIID"].Visible = false;
            dgrdEDI1.Columns["EDIID"].ReadOnly = true;

            dgrdEDI1.Columns["Parameter"].DefaultCellStyle.BackColor = Color.AliceBlue;
            dgrdEDI1.Columns["Parameter"].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgrdEDI1.Columns["Parameter"].Width = 165;
            dgrdEDI1.Columns["Parameter"].ReadOnly = true;
            dgrdEDI1.Columns["UnitID"].Visible = false;
            dgrdEDI1.Columns["ParamType"].Visible = false;
            dgrdEDI1.Columns["ParamID"].Visible = false;

            dgrdEDI1.Columns["Unit"].DefaultCellStyle.BackColor = Color.AliceBlue;
            dgrdEDI1.Columns["Unit"].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgrdEDI1.Columns["Unit"].Width = 80;
            dgrdEDI1.Columns["Unit"].ReadOnly = true;
            dgrdEDI1.Columns["Unit"].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dgrdEDI1.DefaultCellStyle.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular);
            dgrdEDI1.Columns["Value"].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgrdEDI1.Columns["Value"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgrdEDI1.Columns["Value"].Width = 104;
            // Row 14 is shown in scientific notation, for example 1.23e-04.
            dgrdEDI1.Rows[14].Cells["Value"].Style.Format = "0.00e+00";
            // A zero flow in row 1 defaults to the feed flow. This is assigned before the unit
            // loop below, so the internal value gets converted to display units like the other
            // flow rows.
            if (Convert.ToDouble(dgrdEDI1.Rows[1].Cells["Value"].Value) == 0)
            {
                dgrdEDI1.Rows[1].Cells["Value"].Value = inputFlow;
            }
            // Row 3 accepts only 0, 5, 10 or 20, and row 5 only 300 or 400. The values are doubles
            // so they compare equal to the double values stored in the table.
            DataGridViewComboBoxCell cmbCel = new DataGridViewComboBoxCell();
            cmbCel.Items.AddRange(new object[] { 0d, 5d, 10d, 20d });
            dgrdEDI1.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dgrdEDI1_EditingControlShowing);
            cmbCel.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
            // Replacing the cell keeps its current value. A value not in the item list raises
            // DataError, and dgrdEDI1_DataError only checks rows below 5.
            dgrdEDI1.Rows[3].Cells["Value"] = cmbCel;
            DataGridViewComboBoxCell cmbCell = new DataGridViewComboBoxCell();
            cmbCell.Items.AddRange(new object[] { 300d, 400d });
            cmbCell.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
            dgrdEDI1.Rows[5].Cells["Value"] = cmbCell;
            dgrdEDI1.Rows[0].Cells["Value"].Style.Format = "0";
            dgrdEDI1.Rows[2].Cells["Value"].Style.Format = "0.0";
            dgrdEDI1.Rows[3].Cells["Value"].Style.Format = "0";
            dgrdEDI1.Rows[4].Cells["Value"].Style.Format = "0";
            dgrdEDI1.Rows[5].Cells["Value"].Style.Format = "0";

            // Rows 6–14 are display-only. Row 6 takes the temperature from lblTemperature, which
            // is already in display units.
            for (int i = 6; i < 15; i++)
            {
                if (i == 6)
                {
                    dgrdEDI1.Rows[i].Cells["Value"].Value = Convert.ToDouble(lblTemperature.Text);
                }
                dgrdEDI1.Rows[i].Cells["Value"].ReadOnly = true;
                dgrdEDI1.Rows[i].Cells["Value"].Style.BackColor = Color.AliceBlue;
            }
            for (int i = 0; i < 6; i++)
            {
                dgrdEDI1.Rows[i].Cells["Value"].Style.BackColor = Color.SeaShell;
                dgrdEDI1.Rows[i].Cells["Value"].Style.ForeColor = Color.Blue;
            }
            // Rows with UnitID 0 are unitless, except ParamID 15, which is labelled eq/kg.
            // Temperature rows only get their unit name because row 6 already holds a display-unit
            // value. Pressure, flow and power values are converted from internal to display units.
            foreach (DataRow dr in (dgrdEDI1.DataSource as DataTable).Rows)
            {
                if (Convert.ToDouble(dr["UnitID"]) == 0)
                {
                    if (Convert.ToDouble(dr["ParamID"]) == 15)
                    {
                        dr["Unit"] = "eq/kg";
                    }
                }
                else if (Convert.ToDouble(dr["UnitID"]) == (double)MeasureUnitType.Temperature)
                {
                    dr["Unit"] = UnitHelper.GetUnitName((int)MeasureUnitType.Temperature, UnitHelper.TempUnit);
                }
                else if (Convert.ToDouble(dr["UnitID"]) == (double)MeasureUnitType.Pressure)
                {
                    dr["Unit"] = UnitHelper.GetUnitName((int)MeasureUnitType.Pressure, UnitHelper.PresUnit);
                    dr["Value"] = UnitHelper.ToExtPres(Convert.ToDouble(dr["Value"]), UnitHelper.PresUnit);
                }
                else if (Convert.ToDouble(dr["UnitID"]) == (double)MeasureUnitType.FlowUnit)
                {
                    dr["Unit"] = UnitHelper.GetUnitName((int)MeasureUnitType.FlowUnit, UnitHelper.FlowUnit);
                    dr["Value"] = UnitHelper.ToExtFlow(Convert.ToDouble(dr["Value"]), UnitHelper.FlowUnit);
                }
                else if (Convert.ToDouble(dr["UnitID"]) == (double)MeasureUnitType.Power)
                {
                    dr["Unit"] = UnitHelper.GetUnitName((int)MeasureUnitType.Power, UnitHelper.PowerUnit);
                    dr["Value"] = UnitHelper.ToExtPower(Convert.ToDouble(dr["Value"]), UnitHelper.PowerUnit);
                }
            }
        }

        /// <summary>
        /// When a cell editor is shown, hooks the drop-down event so the list can be widened. For
        /// text cells the cast yields null, and the resulting exception is swallowed by the empty
        /// catch.
        /// </summary>
        private void dgrdEDI1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                ComboBox cb = e.Control as ComboBox;
                cb.DropDown += new EventHandler(cmb_DropDown);
            }
            catch 
            {
            }


        }

        /// <summary>
        /// Makes the open list as wide as the seventh grid column.
        /// </summary>
        private void cmb_DropDown(object sender, EventArgs e)
        {
            (sender as ComboBox).DropDownWidth = dgrdEDI1.Columns[6].Width;
        }

        /// <summary>
        /// Binds dgrdEDI3 to the ParamType 2 rows for this EDI id, applies per-row number formats,
        /// and converts every unit-bearing value, including temperature, from internal to display
        /// units. Rows 0–17 are formatted by index, so the filtered table must have at least 18
        /// rows.
        /// </summary>
        private void LoadOutputGrid(DataTable dtedi)
        {
            if (WinflowsData.EDI.Rows.Count > 0)
            {
                dgrdEDI3.DataSource = FilterTableRecords(WinflowsData.EDI.Copy(), 2, m_ediID);
            }
            else
            {
                dgrdEDI3.DataSource = FilterTableRecords(dtedi, 2, m_ediID);
            }
            // Hides the first column by position as well as EDIID by name.
            dgrdEDI3.Columns[0].Visible = false;
            dgrdEDI3.Columns["EDIID"].Visible = false;
            dgrdEDI3.Columns["EDIID"].Visible = false;
            dgrdEDI3.Columns["EDIID"].ReadOnly = true;

            dgrdEDI3.Columns["Parameter"].DefaultCellStyle.BackColor = Color.AliceBlue;
            dgrdEDI3.Columns["Parameter"].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgrdEDI3.Columns["Parameter"].Width = 194;
            dgrdEDI3.Columns["Parameter"].ReadOnly = true;
            dgrdEDI3.Columns["UnitID"].Visible = false;
            dgrdEDI3.Columns["ParamType"].Visible = false;
            dgrdEDI3.Columns["ParamID"].Visible = false;

            dgrdEDI3.Columns["Unit"].DefaultCellStyle.BackColor = Color.AliceBlue;
            dgrdEDI3.Columns["Unit"].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgrdEDI3.Columns["Unit"].Width = 65;
            dgrdEDI3.Columns["Value"].DefaultCellStyle.BackColor = Color.AliceBlue;
            dgrdEDI3.Columns["Value"].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgrdEDI3.Columns["Value"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgrdEDI3.DefaultCellStyle.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular);
            dgrdEDI3.Columns["Value"].Width = 100;
            dgrdEDI3.Rows[0].Cells["Value"].Style.Format = "0.0";
            dgrdEDI3.Rows[1].Cells["Value"].Style.Format = "0.0";
            dgrdEDI3.Rows[2].Cells["Value"].Style.Format = "0.0";
            dgrdEDI3.Rows[3].Cells["Value"].Style.Format = "0.0";
            dgrdEDI3.Rows[4].Cells["Value"].Style.Format = "0.0";
            dgrdEDI3.Rows[5].Cells["Value"].Style.Format = "0.0";
            dgrdEDI3.Rows[6].Cells["Value"].Style.Format = "0";
            dgrdEDI3.Rows[7].Cells["Value"].Style.Format = "0";
            dgrdEDI3.Rows[8].Cells["Value"].Style.Format = "0.0";
            dgrdEDI3.Rows[9].Cells["Value"].Style.Format = "0.0";

            dgrdEDI3.Rows[13].Cells["Value"].Style.Format = "0";
            dgrdEDI3.Rows[14].Cells["Value"].Style.Format = "0.0";
            dgrdEDI3.Rows[15].Cells["Value"].Style.Format = "0.0";
            dgrdEDI3.Rows[16].Cells["Value"].Style.Format = "0.0";
            dgrdEDI3.Rows[17].Cells["Value"].Style.Format = "0.0";

            // Unlike the input grid, temperature values are converted here, because output values
            // come straight from the stored internal data.
            foreach (DataRow dr in (dgrdEDI3.DataSource as DataTable).Rows)
            {
                if (Convert.ToDouble(dr["UnitID"]) != 0)
                {
                    if (Convert.ToDouble(dr["UnitID"]) == (double)MeasureUnitType.Temperature)
                    {
                        dr["Unit"] = UnitHelper.GetUnitName((int)MeasureUnitType.Temperature, UnitHelper.TempUnit);
                        dr["Value"] = UnitHelper.ToExtTemp(Convert.ToDouble(dr["Value"]), UnitHelper.TempUnit);
                    }
                    else if (Convert.ToDouble(dr["UnitID"]) == (double)MeasureUnitType.Pressure)
                    {
                        dr["Unit"] = UnitHelper.GetUnitName((int)MeasureUnitType.Pressure, UnitHelper.PresUnit);
                        dr["Value"] = UnitHelper.ToExtPres(Convert.ToDouble(dr["Value"]), UnitHelper.PresUnit);
                    }
                    else if (Convert.ToDouble(dr["UnitID"]) == (double)MeasureUnitType.FlowUnit)
                    {
                        dr["Unit"] = UnitHelper.GetUnitName((int)MeasureUnitType.FlowUnit, UnitHelper.FlowUnit);
                        dr["Value"] = UnitHelper.ToExtFlow(Convert.ToDouble(dr["Value"]), UnitHelper.FlowUnit);
                    }
                    else if (Convert.ToDouble(dr["UnitID"]) == (double)MeasureUnitType.Power)
                    {
                        dr["Unit"] = UnitHelper.GetUnitName((int)MeasureUnitType.Power, UnitHelper.PowerUnit);
                        dr["Value"] = UnitHelper.ToExtPower(Convert.ToDouble(dr["Value"]), UnitHelper.PowerUnit);
                    }
                }
            }
        }

        /// <summary>
        /// Returns a new table with only the rows matching the given EDIID and ParamType. Both the
        /// input table and the result are copies, so filtering never changes the caller's table.
        /// </summary>
        private DataTable FilterTableRecords(DataTable dtBaseTable, int intParamTypeValue, int ediID)
        {
            DataView dvEdi = dtBaseTable.Copy().DefaultView;
            // For example, ediID 3 and ParamType 2 give the filter "EDIID = 3 and ParamType= 2".
            dvEdi.RowFilter = "EDIID = " + ediID + " and ParamType= " + intParamTypeValue + "";
            return dvEdi.ToTable();
        }

        /// <summary>
        /// Validates the edited row so its error icon appears at once. The result is unused because
        /// ValidateEDI already sets or clears the error provider.
        /// </summary>
        private void dgrdEDI1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {

            if (!ValidateEDI(e.RowIndex))
            {
            }
        }

        /// <summary>
        /// Rebuilds WinflowsData.EDI from both grids, input rows first and then output rows,
        /// converting display values back to internal units. It also captures the output flow for
        /// btnCalculate_Click. Rows whose UnitID is none of 0, temperature, pressure, flow or power
        /// are not copied.
        /// </summary>
        private void UpdateDatasetEDI()
        {
            outputFlow = 0;
            // Existing rows are cleared first, so the table ends up holding exactly what the two
            // grids show.
            WinflowsData.EDI.Rows.Clear();
            foreach (DataRow dr in (dgrdEDI1.DataSource as DataTable).Rows)
            {
                if (Convert.ToDouble(dr["UnitID"]) == 0)
                {
                    // ParamID 6 with a value of 0 is stored as 300. The grid row itself is also
                    // changed, so the next reload shows 300.
                    if (Convert.ToInt32(dr["ParamID"]) == 6 && Convert.ToDouble(dr["Value"]) == 0)
                    {
                        dr["Value"] = 300d;
                    }
                    // The values are passed in the order EDIID, UnitID, ParamType, ParamID,
                    // Parameter, Unit, Value. This relies on WinflowsData.EDI having its columns
                    // in that order.
                    WinflowsData.EDI.Rows.Add(new object[] { dr["EDIID"], dr["UnitID"], dr["ParamType"], dr["ParamID"], dr["Parameter"], dr["Unit"], dr["Value"] });
                }
                else if (Convert.ToDouble(dr["UnitID"]) == (double)MeasureUnitType.Temperature)
                {
                    WinflowsData.EDI.Rows.Add(new object[] { dr["EDIID"], dr["UnitID"], dr["ParamType"], dr["ParamID"], dr["Parameter"], dr["Unit"], UnitHelper.ToIntTemp(Convert.ToDouble(dr["Value"]), UnitHelper.TempUnit) });
                }
                else if (Convert.ToDouble(dr["UnitID"]) == (double)MeasureUnitType.Pressure)
                {
                    WinflowsData.EDI.Rows.Add(new object[] { dr["EDIID"], dr["UnitID"], dr["ParamType"], dr["ParamID"], dr["Parameter"], dr["Unit"], UnitHelper.ToIntPres(Convert.ToDouble(dr["Value"]), UnitHelper.PresUnit) });
                }
                else if (Convert.ToDouble(dr["UnitID"]) == (double)MeasureUnitType.FlowUnit)
                {
                    WinflowsData.EDI.Rows.Add(new object[] { dr["EDIID"], dr["UnitID"], dr["ParamType"], dr["ParamID"], dr["Parameter"], dr["Unit"], UnitHelper.ToIntFlow(Convert.ToDouble(dr["Value"]), UnitHelper.FlowUnit) });
                }
                else if (Convert.ToDouble(dr["UnitID"]) == (double)MeasureUnitType.Power)
                {
                    WinflowsData.EDI.Rows.Add(new object[] { dr["EDIID"], dr["UnitID"], dr["ParamType"], dr["ParamID"], dr["Parameter"], dr["Unit"], UnitHelper.ToIntPower(Convert.ToDouble(dr["Value"]), UnitHelper.PowerUnit) });
                }
            }
            // Output rows are written back too. A later reload through LoadOutputGrid converts
            // them to display units again.
            foreach (DataRow dr in (dgrdEDI3.DataSource as DataTable).Rows)
            {
                if (Convert.ToDouble(dr["UnitID"]) == 0)
                {
                    WinflowsData.EDI.Rows.Add(new object[] { dr["EDIID"], dr["UnitID"], dr["ParamType"], dr["ParamID"], dr["Parameter"], dr["Unit"], dr["Value"] });
                }
                else if (Convert.ToDouble(dr["UnitID"]) == (double)MeasureUnitType.Temperature)
                {
                    WinflowsData.EDI.Rows.Add(new object[] { dr["EDIID"], dr["UnitID"], dr["ParamType"], dr["ParamID"], dr["Parameter"], dr["Unit"], UnitHelper.ToIntTemp(Convert.ToDouble(dr["Value"]), UnitHelper.TempUnit) });
                }
                else if (Convert.ToDouble(dr["UnitID"]) == (double)MeasureUnitType.Pressure)
                {
                    WinflowsData.EDI.Rows.Add(new object[] { dr["EDIID"], dr["UnitID"], dr["ParamType"], dr["ParamID"], dr["Parameter"], dr["Unit"], UnitHelper.ToIntPres(Convert.ToDouble(dr["Value"]), UnitHelper.PresUnit) });
                }
                else if (Convert.ToDouble(dr["UnitID"]) == (double)MeasureUnitType.FlowUnit)
                {
                    WinflowsData.EDI.Rows.Add(new object[] { dr["EDIID"], dr["UnitID"], dr["ParamType"], dr["ParamID"], dr["Parameter"], dr["Unit"], UnitHelper.ToIntFlow(Convert.ToDouble(dr["Value"]), UnitHelper.FlowUnit) });

                    // If several flow rows have ParamId 16, the last one wins.
                    if (Convert.ToDouble(dr["ParamId"]) == 16)
                    {
                        outputFlow = UnitHelper.ToIntFlow(Convert.ToDouble(dr["Value"]), UnitHelper.FlowUnit);
                    }
                }
                else if (Convert.ToDouble(dr["UnitID"]) == (double)MeasureUnitType.Power)
                {
                    WinflowsData.EDI.Rows.Add(new object[] { dr["EDIID"], dr["UnitID"], dr["ParamType"], dr["ParamID"], dr["Parameter"], dr["Unit"], UnitHelper.ToIntPower(Convert.ToDouble(dr["Value"]), UnitHelper.PowerUnit) });
                }
            }
        }

        /// <summary>
        /// Checks the dgrdEDI1 value at one row index against that row's limits and shows the
        /// message on the grid's error icon. Only rows 0, 1, 2, 4 and 11 have rules; every other
        /// row passes.
        /// </summary>
        private bool ValidateEDI(int row)
        {
            bool isValid = true;
            // An unparseable or empty cell reaches the checks through Utilities.GetValue.
            float fValue = Utilities.GetValue(dgrdEDI1.Rows[row].Cells["Value"].Value);
            // Clearing first means only the latest failed check stays visible. This is why
            // btnOK_Click and btnCalculate_Click stop at the first invalid row.
            errorProvider1.Clear();
            switch (row)
            {
                case 0:
                    if (fValue < 1 || fValue > 18)
                    {
                        errorProvider1.SetError(dgrdEDI1, "The Target Resistivity value must be between 1-18");
                        isValid = false;
                    }
                    break;
                case 1:
                    // Product flow must be at least the rounded productFlow limit and no less than
                    // the flow-per-stack value in the next row.
                    if (fValue < Math.Round(UnitHelper.ToExtFlow(productFlow, UnitHelper.FlowUnit), 2) || fValue < Utilities.GetValue(dgrdEDI1.Rows[row + 1].Cells["Value"].Value))
                    {
                        errorProvider1.SetError(dgrdEDI1, "The Product Flow value must be > " + Math.Round(UnitHelper.ToExtFlow(productFlow, UnitHelper.FlowUnit), 2) + " and Flow Per Stack Value");
                        isValid = false;
                    }
                    break;
                case 2:
                    // Flow per stack must lie between productFlow and flowPerStack, both converted
                    // to the current flow unit and rounded to two decimals.
                    if (fValue < Math.Round(UnitHelper.ToExtFlow(productFlow, UnitHelper.FlowUnit), 2) || fValue > Math.Round(UnitHelper.ToExtFlow(flowPerStack, UnitHelper.FlowUnit), 2))
                    {
                        errorProvider1.SetError(dgrdEDI1, "The Flow per stack value must be between " + Math.Round(UnitHelper.ToExtFlow(productFlow,UnitHelper.FlowUnit), 2) + " To " + Math.Round(UnitHelper.ToExtFlow(flowPerStack,UnitHelper.FlowUnit), 2));
                        isValid = false;
                    }
                    break;
                case 4:
                    if (fValue < 40 || fValue > 95)
                    {
                        errorProvider1.SetError(dgrdEDI1, "The Rectifier efficiency must be 40%  - 95%");
                        isValid = false;
                    }
                    break;
                case 11:
                    if (fValue < 0 || fValue > 1)
                    {
                        errorProvider1.SetError(dgrdEDI1, "The Hardness must be 0.0  - 1 (ppm)");
                        isValid = false;
                    }
                    break;
                default:
                    break;
            }
            return isValid;
        }

        /// <summary>
        /// Rebalances when the alkalinity box has changed since it got focus. Disabling Commit and
        /// enabling Balance marks the composition as stale before the range check runs.
        /// </summary>
        private void lblTotalAlkalinity_Leave(object sender, System.EventArgs e)
        {
            try
            {
                alkNew = Utilities.GetValue(this.lblTotalAlkalinity.Text);
                if (alkOld!=alkNew)
                {
                    btnBalance.Enabled = true;
                    btnCommit.Enabled = false;
                    // An out-of-range value clears the box and keeps focus there, and no balance
                    // runs. Any error thrown by Balance is shown to the user.
                    if (Utilities.GetValue(lblTotalAlkalinity.Text) < 0 || Utilities.GetValue(lblTotalAlkalinity.Text) > 100000)
                    {
                        MessageBox.Show("Alkalinity value must be in the range of 0 - 100000", "Range Validation");
                        lblTotalAlkalinity.Text = "";
                        lblTotalAlkalinity.Focus();
                        return;
                    }
                    else
                    {
                        Balance();
                    }
                }
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message, "EDI");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same flow as the alkalinity box, for pH. An out-of-range value resets the box to 7
        /// instead of clearing it, and keeps focus there.
        /// </summary>
        private void lblPH_Leave(object sender, EventArgs e)
        {
            try
            {
                pHNew = Utilities.GetValue(this.lblPH.Text);
                if (pHOld != pHNew)
                {
                    btnBalance.Enabled = true;
                    btnCommit.Enabled = false;
                    if (Utilities.GetValue(lblPH.Text) < 0 || Utilities.GetValue(lblPH.Text) > 14)
                    {
                        MessageBox.Show("pH value must be in the range of 0 - 14", "Range Validation");
                        lblPH.Text = "7";
                        lblPH.Focus();
                    }
                    else
                    {
                        Balance();
                    }
                }
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message, "EDI");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same flow as the alkalinity box, for temperature. The range 0–100 applies in internal
        /// units, whatever unit is shown.
        /// </summary>
        private void lblTemperature_Leave(object sender, System.EventArgs e)
        {
            double lowVal = 00;
            double higVal = 100;
           
            try
            {
                tempNew = Utilities.GetValue(this.lblTemperature.Text);
                if (tempOld != tempNew)
                {
                    btnBalance.Enabled = true;
                    btnCommit.Enabled = false;

                    string unitValue = UnitHelper.GetUnitName((int)MeasureUnitType.Temperature, UnitHelper.TempUnit);
                    // Converted before comparing. The 0 and 100 limits are then converted back to
                    // the display unit for the message text.
                    double temperatureValue = UnitHelper.ToIntTemp(Utilities.GetValue(lblTemperature.Text), UnitHelper.TempUnit);
                    if (temperatureValue < lowVal || temperatureValue > higVal)
                    {
                        // An invalid entry resets the box to 25 internal degrees, shown in the
                        // current unit.
                        MessageBox.Show("Temperature must be in the range " + UnitHelper.ToExtTemp(lowVal, UnitHelper.TempUnit) + unitValue + " - " + UnitHelper.ToExtTemp(higVal, UnitHelper.TempUnit) + unitValue + ".", "Range Validation");
                        lblTemperature.Text = UnitHelper.ToExtTemp(25, UnitHelper.TempUnit).ToString(); ;
                        lblTemperature.Focus();
                    }
                    else
                    {
                        Balance();
                }
                }
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message, "EDI");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Runs a balance on demand and shows any error as a message instead of letting it escape
        /// the click handler.
        /// </summary>
        private void btnBalance_Click(object sender, System.EventArgs e)
        {
            try
            {
                Balance();

            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message, "EDI");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Raises the chloride meq/l by the difference between the first and second "Total" rows of
        /// the grid, then re-derives that row, the totals and the TDS. For example, if the first
        /// row holds 10 and the second holds 8, chloride gains 2 meq/l.
        /// </summary>
        private void btnAddCl_Click(object sender, System.EventArgs e)
        {
            float totalNa = 0;
            float totalCl = 0;
            double tmpTDS = 0;
            // Matches rows whose ion text starts with "Total". The first match is read as totalCl
            // and the second as totalNa, so the grid must contain at least two such rows.
            DataRow[] foundRows = (dgrdWaterWork.DataSource as DataTable).Select("ion like 'Total*'");
            if (foundRows.Length > 0)
            {
                totalCl = Convert.ToSingle(foundRows[0]["meq/l"]);
                totalNa = Convert.ToSingle(foundRows[1]["meq/l"]);
            }
            for (int i = 0; i < dgrdWaterWork.RowCount; i++)
            {
                if (dgrdWaterWork.Rows[i].Cells["ion"].EditedFormattedValue.ToString().Equals("Chloride (Cl)"))
                {
                    dgrdWaterWork.Rows[i].Cells["meq/l"].Value = Utilities.GetValue(dgrdWaterWork.Rows[i].Cells["meq/l"].Value) + (totalCl - totalNa);
                    // Column 3 is meq/l, so mg/l, ppm and molal are recomputed from the new meq/l
                    // value.
                    UpdateRowValues(i, 3);
                    UpdateSum();
                    break;
                }
            }
            // TDS is recomputed from the edited grid with calculation mode 2 and shown with two
            // decimals.
            tmpTDS = Utilities.CalculateTDS(dgrdWaterWork.DataSource as DataTable, 2);
            lblTDS.Text = tmpTDS.ToString("0.00");
        }

        /// <summary>
        /// Mirror of btnAddCl_Click. It raises the sodium meq/l by the second "Total" row minus the
        /// first, then updates that row, the totals and the TDS.
        /// </summary>
        private void btnAddNa_Click(object sender, System.EventArgs e)
        {
            float totalNa = 0;
            float totalCl = 0;
            double tmpTDS = 0;
            DataRow[] foundRows = (dgrdWaterWork.DataSource as DataTable).Select("ion like 'Total*'");
            if (foundRows.Length > 0)
            {
                totalCl = Convert.ToSingle(foundRows[0]["meq/l"]);
                totalNa = Convert.ToSingle(foundRows[1]["meq/l"]);
            }
            for (int i = 0; i < dgrdWaterWork.RowCount; i++)
            {
                if (dgrdWaterWork.Rows[i].Cells["ion"].EditedFormattedValue.ToString().Equals("Sodium (Na)"))
                {
                    dgrdWaterWork.Rows[i].Cells["meq/l"].Value = Utilities.GetValue(dgrdWaterWork.Rows[i].Cells["meq/l"].Value) + (totalNa - totalCl);
                    UpdateRowValues(i, 3);
                    UpdateSum();
                    break;
                }
            }
            tmpTDS = Utilities.CalculateTDS(dgrdWaterWork.DataSource as DataTable, 2);
            lblTDS.Text = tmpTDS.ToString("0.00");
        }

        /// <summary>
        /// After a Yes confirmation, zeroes every concentration column of every row, including the
        /// total rows. It then blanks TDS and alkalinity and forces a new balance before Commit is
        /// possible.
        /// </summary>
        private void btnClear_Click(object sender, System.EventArgs e)
        {
            if (MessageBox.Show("Do You want to Clear all values for the composition", "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                foreach (DataGridViewRow dr in dgrdWaterWork.Rows)
                {
                    dr.Cells["mg/l"].Value = 0;
                    dr.Cells["meq/l"].Value = 0;
                    dr.Cells["ppm as caco3"].Value = 0;
                    dr.Cells["molal"].Value = 0;
                }
                this.lblTDS.Text = string.Empty;
                this.lblTotalAlkalinity.Text = string.Empty;
                // Saturation is recomputed for stream 0, matching the library-feed case.
                CalcSaturation(0);
                btnCommit.Enabled = false;
                btnBalance.Enabled = true;
            }
        }

        /// <summary>
        /// Reloads the grid from the chosen library. Columns are derived from the ppm-as-CaCO3
        /// value through UpdateRowValues with column 4. Nothing is reloaded during the load phase
        /// (while m_isStatus is true).
        /// </summary>
        private void cmbIonLibrary_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // A null SelectedValue occurs while the combo is being rebound, and it is ignored.
            if (cmbIonLibrary.SelectedValue == null)
            {
                return;
            }

            if (!m_isStatus)
            {
                // TDS is reset because the new composition has not been balanced yet.
                lblTDS.Text = Utilities.GetValue("0.00").ToString("0.00");
                int selectedValue = Convert.ToInt32(cmbIonLibrary.SelectedValue.ToString());
                dtIonComposition = objEdi.FillIonCompositionEDI(selectedValue);
                LoadIonCompositionGrid(dtIonComposition);
                foreach (DataGridViewRow dgrdRow in dgrdWaterWork.Rows)
                {
                    UpdateRowValues(dgrdRow.Index, 4);
                }
                UpdateSum();
                CalcSaturation(0);

                // Library entry 0 always requires a balance before Commit.
                if (Convert.ToInt32(cmbIonLibrary.SelectedValue) == 0)
                {
                    btnCommit.Enabled = false;
                    btnBalance.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Recomputes the cation and anion totals in the grid and sets the balance buttons from
        /// them. Ions with IonID below 10 count as cations; others, except IonID 21, count as
        /// anions. Rows whose name contains "Total" are skipped so totals never include themselves.
        /// Equal totals (to four decimals) with a positive cation total enable Commit and
        /// Calculate; otherwise the Add button for the short side is enabled.
        /// </summary>
        private void UpdateSum()
        {
            float mgl = 0;
            float meql = 0;
            float ppmCaco3 = 0;
            float anmgl = 0;
            float anmeql = 0;
            float anppmCaco3 = 0;
            float oh = 0;
            float ohPPM = 0;
            float iExchange = 0;
            float iExchargePPM = 0;
            foreach (DataRow dr in (dgrdWaterWork.DataSource as DataTable).Rows)
            {
                if (!dr["ion"].ToString().Contains("Total"))
                {
                    if (Utilities.GetValue(dr["IonID"]) < 10)
                    {
                        mgl += Utilities.GetValue(dr["mg/l"]);
                        meql += Utilities.GetValue(dr["meq/l"]);
                        ppmCaco3 += Utilities.GetValue(dr["ppm as caco3"]);
                    }
                    else 
                    {
                        if (Utilities.GetValue(dr["IonID"]) != 21)
                        {
                            anmgl += Utilities.GetValue(dr["mg/l"]);
                            anmeql += Utilities.GetValue(dr["meq/l"]);
                            anppmCaco3 += Utilities.GetValue(dr["ppm as caco3"]);
                        }
                    }
                }
            }

            // The meq/l and ppm values of master ion entries 1 and 12 are read from
            // MasterData.IonLibraryMolal and added to the cation and anion sums. They are added
            // only when the respective sum is positive, so an empty composition stays at 0.
            oh = Convert.ToSingle((AppUI.Data.MasterData.IonLibraryMolal.Rows.Find(1))["meq/l"]);
            iExchange = Math.Abs(Convert.ToSingle((AppUI.Data.MasterData.IonLibraryMolal.Rows.Find(12))["meq/l"]));
            ohPPM = Convert.ToSingle((AppUI.Data.MasterData.IonLibraryMolal.Rows.Find(1))["ppm as CaCO3"]);
            iExchargePPM = Math.Abs(Convert.ToSingle((AppUI.Data.MasterData.IonLibraryMolal.Rows.Find(12))["ppm as CaCO3"]));

            if (meql > 0)
            {
                meql += oh;
                ppmCaco3 += ohPPM;
            }
            if (anmeql > 0)
            {
                anmeql += iExchange;
                anppmCaco3 += iExchargePPM;
            }

            (dgrdWaterWork.DataSource as DataTable).Select("ion like 'Total Cations*'")[0]["mg/l"] = mgl.ToString("0.00"); ;
            (dgrdWaterWork.DataSource as DataTable).Select("ion like 'Total Cations*'")[0]["meq/l"] = meql.ToString("0.00000"); ;
            (dgrdWaterWork.DataSource as DataTable).Select("ion like 'Total Cations*'")[0]["ppm as caco3"] = ppmCaco3.ToString("0.00"); ;
            (dgrdWaterWork.DataSource as DataTable).Select("ion like 'Total anions*'")[0]["mg/l"] = anmgl.ToString("0.00"); ;
            (dgrdWaterWork.DataSource as DataTable).Select("ion like 'Total anions*'")[0]["meq/l"] = anmeql.ToString("0.00000"); ;
            (dgrdWaterWork.DataSource as DataTable).Select("ion like 'Total anions*'")[0]["ppm as caco3"] = anppmCaco3.ToString("0.00"); ;
            // If anions are short, Add Chloride is offered. If cations are short, Add Sodium is
            // offered. Equal totals disable both.
            if (Math.Round(anmeql, 4) < Math.Round(meql, 4))
            {
                btnAddCl.Enabled = true;
                btnAddNa.Enabled = false;
            }
            else if(Math.Round(meql, 4) < Math.Round(anmeql, 4))
            {
                btnAddNa.Enabled = true;
                btnAddCl.Enabled = false;
            }
            else
            {
                btnAddNa.Enabled = btnAddCl.Enabled = false;
            }
            // Any imbalance locks Calculate and Commit and re-enables Balance.
            if (btnAddCl.Enabled || btnAddNa.Enabled)
            {
                btnCalculate.Enabled = false;
                btnCommit.Enabled = false;
                btnBalance.Enabled = true;
            }
            else
            {
                // Balanced totals only unlock Calculate and Commit when the cation total is above
                // zero. An all-zero grid leaves the buttons unchanged.
                if (!btnAddCl.Enabled && !btnAddNa.Enabled && Utilities.GetValue((dgrdWaterWork.DataSource as DataTable).Select("ion like 'Total Cations*'")[0]["meq/l"]) > 0)
                {
                    btnCalculate.Enabled = true;
                    btnCommit.Enabled = true;
                    btnBalance.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Given the column just edited in a row (2 is mg/l, 3 is meq/l, 4 is ppm as CaCO3),
        /// recomputes the row's other concentration columns and its molal value (column 5). It uses
        /// the ion's molecular weight divided by its absolute charge. Any other column index
        /// changes nothing.
        /// </summary>
        private void UpdateRowValues(int row, int col)
        {
            int ionId = Convert.ToInt32(dgrdWaterWork.Rows[row].Cells["IonID"].Value);
            float ionmw = IonHelper.GetIonMolWt(Convert.ToInt32(dgrdWaterWork.Rows[row].Cells["IonID"].Value));
            float ioncharge = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dgrdWaterWork.Rows[row].Cells["IonID"].Value)));
            // The cell in the edited column is the source value for all the other columns.
            float ionvalue = Utilities.GetValue(dgrdWaterWork.Rows[row].Cells[col].Value);
            // fTemp holds a TDS value from Utilities.CalculateTDS with mode 5, not a temperature.
            float fTemp = Utilities.GetValue(Utilities.CalculateTDS(dgrdWaterWork.DataSource as DataTable, 5));
            // Density is Chemistry.CalculateDensity at that TDS and the internal temperature,
            // minus fTemp/1000, then divided by 1000.
            float fDensity = Convert.ToSingle((Chemistry.CalculateDensity(fTemp, Utilities.GetValue(UnitHelper.ToIntTemp(Convert.ToDouble(lblTemperature.Text), UnitHelper.TempUnit))) - (fTemp / 1000)) / 1000d);
            float tmp = 0;
            // A zero charge falls back to the molecular weight alone. A zero weight leaves tmp at
            // 0, and the row is not updated.
            if (ioncharge > 0)
            {
                tmp = ionmw / ioncharge;
            }
            else
            {
                tmp = ionmw;
            }
            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo(System.Globalization.CultureInfo.InvariantCulture.ToString(), false);
            ci.NumberFormat.NumberDecimalDigits = 2;
            switch (col)
            {
                // From mg/l: meq/l = mg/l ÷ tmp and ppm = mg/l × 50.0435 ÷ tmp. For example,
                // weight 40 and charge 2 give tmp 20, so 100 mg/l becomes 5 meq/l and about 250.22
                // ppm.
                case 2:
                    if (tmp > 0)
                    {
                        dgrdWaterWork.Rows[row].Cells[col].Value = ionvalue;
                        dgrdWaterWork.Rows[row].Cells[col + 1].Value = ionvalue / tmp;
                        dgrdWaterWork.Rows[row].Cells[col + 2].Value = ionvalue*Convert.ToSingle(50.0435) / tmp;
                        dgrdWaterWork.Rows[row].Cells[col + 3].Value = IonHelper.GetIONtoMolalValue(ionId, ionvalue, fDensity, ionmw);
                    }
                    break;
                // From meq/l: mg/l = meq/l × tmp and ppm = meq/l × 50.0435. For example, 5 meq/l
                // with tmp 20 gives 100 mg/l.
                case 3:
                    if (tmp > 0)
                    {
                        dgrdWaterWork.Rows[row].Cells[col - 1].Value = ionvalue * tmp;
                        dgrdWaterWork.Rows[row].Cells[col].Value = ionvalue;
                        dgrdWaterWork.Rows[row].Cells[col + 1].Value = ionvalue*Convert.ToSingle(50.0435);
                        dgrdWaterWork.Rows[row].Cells[col + 2].Value = IonHelper.GetMEQtoMolalValue(ionId, ionvalue, fDensity, ioncharge);
                    }
                    break;
                // From ppm: meq/l = ppm ÷ 50.0435 and mg/l = that result × tmp. This path is used
                // when a library composition is loaded.
                case 4:
                    if (tmp > 0)
                    {
                        dgrdWaterWork.Rows[row].Cells[col - 2].Value = ionvalue * tmp / Convert.ToSingle(50.0435);
                        dgrdWaterWork.Rows[row].Cells[col - 1].Value = ionvalue / Convert.ToSingle(50.0435);
                        dgrdWaterWork.Rows[row].Cells[col].Value = ionvalue;
                        dgrdWaterWork.Rows[row].Cells[col + 1].Value = IonHelper.GetCaCO3toMolalValue(ionId, ionvalue, fDensity, ioncharge);
                    }
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Runs the composition solver on the grid's table with internal temperature, pH,
        /// alkalinity and m_isBalanced. It stores the resulting density and TDS in fields and
        /// rethrows any exception to the caller.
        /// </summary>
        private void CalcMolalForIons()
        {
            // The local guessDensity hides the field and is copied into it only after the solver
            // succeeds.
            double guessDensity = 0, fEffMolality = 0;
            double fAlkalinity = 0;
            try
            {
                Utilities.CalculateMolalForIons((DataTable)(dgrdWaterWork.DataSource), (float)UnitHelper.ToIntTemp(Convert.ToDouble(lblTemperature.Text), UnitHelper.TempUnit), Utilities.GetValue(lblPH.Text), Convert.ToDouble(Utilities.GetValue(lblTotalAlkalinity.Text)), m_isBalanced, 2, out guessDensity, out fEffMolality, out fAlkalinity, out tds);
                // Totals are refreshed here only while CellEndEdit is handling an edit. Balance
                // refreshes them itself afterwards.
                if (CountEditEventGrid == 1)
                {
                    UpdateSum();
                }
                this.guessDensity = guessDensity;
            }
            catch (ApplicationException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Solves the composition, zeroes any of ions 20, 21 and 22 that came out with negative
        /// mg/l, warns the user if any were zeroed, and refreshes totals. It then copies the molal
        /// values into the feed stream. The finally block shows TDS and refreshes saturation even
        /// when an exception is rethrown.
        /// </summary>
        private void Balance()
        {
            int zeroIonValue = 0;
            try
            {
                // Must run first: it rewrites the grid values and the tds field that the steps
                // below read.
                this.CalcMolalForIons();
                // Each check assumes the table has a row with that IonID. Select(...)[0] throws
                // when the row is missing.
                if (Convert.ToDouble(((dgrdWaterWork.DataSource as DataTable).Select("IonID = 20"))[0]["mg/l"]) < 0)
                {
                    ((dgrdWaterWork.DataSource as DataTable).Select("IonID = 20"))[0]["mg/l"] = 0;
                    ((dgrdWaterWork.DataSource as DataTable).Select("IonID = 20"))[0]["meq/l"] = 0;
                    ((dgrdWaterWork.DataSource as DataTable).Select("IonID = 20"))[0]["ppm as CACO3"] = 0;
                    ((dgrdWaterWork.DataSource as DataTable).Select("IonID = 20"))[0]["molal"] = 0;
                    zeroIonValue = 1;
                }
                if (Convert.ToDouble(((dgrdWaterWork.DataSource as DataTable).Select("IonID = 21"))[0]["mg/l"]) < 0)
                {
                    ((dgrdWaterWork.DataSource as DataTable).Select("IonID = 21"))[0]["mg/l"] = 0;
                    ((dgrdWaterWork.DataSource as DataTable).Select("IonID = 21"))[0]["meq/l"] = 0;
                    ((dgrdWaterWork.DataSource as DataTable).Select("IonID = 21"))[0]["ppm as CACO3"] = 0;
                    ((dgrdWaterWork.DataSource as DataTable).Select("IonID = 21"))[0]["molal"] = 0;
                    zeroIonValue = 2;
                }

                if (Convert.ToDouble(((dgrdWaterWork.DataSource as DataTable).Select("IonID = 22"))[0]["mg/l"]) < 0)
                {
                    ((dgrdWaterWork.DataSource as DataTable).Select("IonID = 22"))[0]["mg/l"] = 0;
                    ((dgrdWaterWork.DataSource as DataTable).Select("IonID = 22"))[0]["meq/l"] = 0;
                    ((dgrdWaterWork.DataSource as DataTable).Select("IonID = 22"))[0]["ppm as CACO3"] = 0;
                    ((dgrdWaterWork.DataSource as DataTable).Select("IonID = 22"))[0]["molal"] = 0;
                    zeroIonValue = 3;
                }
                // zeroIonValue only records the last ion that was zeroed. Any non-zero value shows
                // the single warning.
                if (zeroIonValue == 1 || zeroIonValue == 2 || zeroIonValue == 3)
                {
                    MessageBox.Show("Please Change Alkalinity or pH. HCO3, CO3 and CO2 Values are Negetive.", "Winflows");
                }
                // Totals are computed after zeroing so the clamped values count, and before
                // UpdateStreamData copies the molal values.
                this.UpdateSum();
                UpdateStreamData();
            }
            catch (ApplicationException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // tds keeps its previous value if the solver threw before setting it.
                lblTDS.Text = tds.ToString("0.00");
                CalcSaturation(0);
            }

        }

        /// <summary>
        /// Checks that the pH box is within 0–14. If not, it flags the pH box, focuses it and
        /// returns false.
        /// </summary>
        private bool ValidateWaterAnalysis()
        {
            if (Convert.ToSingle(lblPH.Text) > 14 || Convert.ToSingle(lblPH.Text) < 0)
            {
                errorProvider1.SetError(lblPH, "The PH value must be between 0-14");
                lblPH.Focus();
                return false;
            }

            if (Convert.ToDouble(lblTemperature.Text) > 100 || Convert.ToDouble(lblTemperature.Text) < 0)
            {
                errorProvider1.SetError(lblTemperature, "The temperature value must be between 0-100");
                lblTemperature.Focus();
            }

            return true;
        }

        /// <summary>
        /// Moves from the composition tab to the EDI parameter tab. The button is enabled only when
        /// the totals are balanced.
        /// </summary>
        private void btnCommit_Click(object sender, System.EventArgs e)
        {
            tabControl1.SelectTab(tabPage2.Name);
        }

        /// <summary>
        /// Copies the Molal column of master ion entries 1–34 into Ions[0–33] of the current feed
        /// stream.
        /// </summary>
        private void UpdateStreamData()
        {
            try
            {
                // An exception stops the copy and is ignored, so entries already copied stay
                // written.
                for (int i = 0; i < 34; i++)
                {
                    WinflowsData.streams[StreamID].Ions[i] = Convert.ToDouble((AppUI.Data.MasterData.IonLibraryMolal.Rows.Find(i + 1))["Molal"]);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Loads a CSV in the layout written by btnExport_Click: two heading lines, ion lines, the
        /// water parameters at fixed line positions, then one line per output-grid row holding
        /// input and output values. It then rebalances.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            string fileName = string.Empty;
            OpenFileDialog dlgOpenFile = new OpenFileDialog();
            dlgOpenFile.InitialDirectory = Application.StartupPath;
            dlgOpenFile.Filter = "CSV File (*.CSV) | *.CSV";
            dlgOpenFile.Multiselect = false;
            if (dlgOpenFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                fileName = dlgOpenFile.FileName;
                try
                {
                    StreamReader reader = null;
                    reader = new StreamReader(File.Open(fileName, FileMode.Open));
                    string readLine;
                    // Skips the title line and the column heading line.
                    reader.ReadLine();
                    reader.ReadLine();
                    for (int i = 0; i < 29; i++)
                    {
                        if (i < 28)
                        {
                            readLine = reader.ReadLine();
                            string[] strLine = readLine.Split(',');
                            if (i < 9)
                            {
                                dgrdWaterWork.Rows[i].Cells["mg/l"].Value = Convert.ToDouble(strLine[1]);
                                dgrdWaterWork.Rows[i].Cells["meq/l"].Value = Convert.ToDouble(strLine[2]);
                                dgrdWaterWork.Rows[i].Cells["PPM as CaCO3"].Value = Convert.ToDouble(strLine[3]);
                                dgrdWaterWork.Rows[i].Cells["molal"].Value = Convert.ToDouble(strLine[4]);
                            }
                            else if (i < 18 && i > 8)
                            {
                                dgrdWaterWork.Rows[i + 1].Cells["mg/l"].Value = Convert.ToDouble(strLine[1]);
                                dgrdWaterWork.Rows[i + 1].Cells["meq/l"].Value = Convert.ToDouble(strLine[2]);
                                dgrdWaterWork.Rows[i + 1].Cells["PPM as CaCO3"].Value = Convert.ToDouble(strLine[3]);
                                dgrdWaterWork.Rows[i + 1].Cells["molal"].Value = Convert.ToDouble(strLine[4]);
                            }
                            else if (i == 20)
                            {
                                lblTotalAlkalinity.Text = strLine[1].ToString();
                            }
                            else if (i == 21)
                            {
                                lblTDS.Text = strLine[1].ToString();
                            }
                            else if (i == 22)
                            {
                                lblTemperature.Text = UnitHelper.ToExtTemp(Convert.ToDouble(strLine[1]), UnitHelper.TempUnit).ToString();
                            }
                            else if (i == 23)
                            {
                                lblPH.Text = strLine[1].ToString();
                            }
                            else if (i == 24)
                            {
                                lblSDI.Text = strLine[1].ToString();
                            }
                            else if (i == 25)
                            {
                                lblRecovery.Text = strLine[1].ToString();
                            }
                        }
                        else if (i > 27)
                        {
                            // Reads one line per output row. Column 1 fills the input grid while
                            // rows remain there, and column 4 always fills the output grid,
                            // matching the export's five-column layout.
                            for (int j = 0; j < dgrdEDI3.RowCount; j++)
                            {
                                readLine = reader.ReadLine();
                                string[] strLine = readLine.Split(',');
                                if (j < dgrdEDI1.RowCount)
                                {
                                    dgrdEDI1.Rows[j].Cells["Value"].Value = Convert.ToDouble(strLine[1]);
                                }
                                // A short line or a non-number throws here and is shown as a
                                // message. Values read before the failure stay in the grids.
                                dgrdEDI3.Rows[j].Cells["Value"].Value = Convert.ToDouble(strLine[4]);
                            }
                        }
                    }
                    // The reader is closed before Balance, so the file is released even if
                    // balancing fails.
                    reader.Close();
                    // The imported concentrations are taken as given, then solved with the
                    // imported pH, alkalinity and temperature.
                    this.Balance();
                }
                catch (ApplicationException ex)
                {
                    MessageBox.Show(ex.Message, "EDI");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "EDI");
                }
                // After an import that leaves the totals unequal, Commit stays off and Balance
                // stays on.
                if (btnAddCl.Enabled || btnAddNa.Enabled)
                {
                    btnCommit.Enabled = false;
                    btnBalance.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Closes the form. The button's DialogResult is Cancel.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Writes the current composition, water parameters and both parameter grids to a CSV whose
        /// line layout btnImport_Click reads back by position. Write errors are shown as messages.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveDlgObj = new SaveFileDialog();
            saveDlgObj.InitialDirectory = Application.StartupPath;
            saveDlgObj.DefaultExt.Equals(".CSV");
            saveDlgObj.Filter = "Comma Seperated Values (CSV)| *.csv";
            if (saveDlgObj.ShowDialog() == DialogResult.OK)
            {
                StreamWriter writer = null;
                try
                {
                    writer = new StreamWriter(File.Create(saveDlgObj.FileName));
                    string line = "";
                    // The title line and the column heading line are the two lines that import
                    // skips.
                    writer.WriteLine("EDI Water Composition");
                    line = "Ion,Mg/l,Meq/l,PPM as CaCO3, Molal";
                    writer.WriteLine(line);
                    foreach (DataGridViewRow dr in dgrdWaterWork.Rows)
                    {
                        // Writes only ions with IonID below 20, except IonID 10.
                        if (Convert.ToInt32(dr.Cells["IonID"].Value) != 10 && Convert.ToInt32(dr.Cells["IonID"].Value) < 20)
                        {
                            writer.WriteLine(dr.Cells["Ion"].Value.ToString() + "," + dr.Cells["mg/l"].Value.ToString() + "," + dr.Cells["meq/l"].Value.ToString() + "," + dr.Cells["ppm as caco3"].Value.ToString() + "," + dr.Cells["molal"].Value.ToString() + "");
                        }
                    }
                    writer.WriteLine("");
                    writer.WriteLine("Parameter for Water Composition");
                    writer.WriteLine("Alkalinity," + lblTotalAlkalinity.Text);
                    writer.WriteLine("TDS," + lblTDS.Text);
                    // Temperature is written in internal units and labelled with the Celsius unit
                    // name. Import converts it back with ToExtTemp.
                    writer.WriteLine("Temperature (" + UnitHelper.GetUnitName((int)MeasureUnitType.Temperature, (int)TemperatureUnitType.C) + ")," + UnitHelper.ToIntTemp(Utilities.GetValue(lblTemperature.Text), UnitHelper.TempUnit).ToString("0.00"));
                    writer.WriteLine("pH," + lblPH.Text);
                    writer.WriteLine("SDI," + lblSDI.Text);
                    writer.WriteLine("% Recovery," + lblRecovery.Text);
                    writer.WriteLine("");
                    line = "Input / System Parameter,Value,,Calculated Output Parameter,Value";
                    writer.WriteLine(line);
                    // Runs over the output grid's rows. Where the input grid is shorter, the first
                    // two columns are left empty so the output values stay in columns 4 and 5.
                    for (int i = 0; i < dgrdEDI3.RowCount; i++)
                    {
                        if (i < dgrdEDI1.RowCount)
                        {
                            writer.WriteLine(dgrdEDI1.Rows[i].Cells["Parameter"].Value.ToString() + "," + dgrdEDI1.Rows[i].Cells["Value"].Value.ToString() + ",," + dgrdEDI3.Rows[i].Cells["Parameter"].Value.ToString() + "," + dgrdEDI3.Rows[i].Cells["Value"].Value.ToString());
                        }
                        else
                        {
                            writer.WriteLine(",,," + dgrdEDI3.Rows[i].Cells["Parameter"].Value.ToString() + "," + dgrdEDI3.Rows[i].Cells["Value"].Value.ToString());
                        }
                    }
                    writer.Close();
                }
                catch (ApplicationException ex)
                {
                    MessageBox.Show(ex.Message, "EDI");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "EDI");
                }
            }
        }

        /// <summary>
        /// Validates each input row, stopping at the first invalid one. If an error is showing, the
        /// form stays open; otherwise the grids are saved into WinflowsData.EDI and the button's OK
        /// result closes the dialog.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow dr in dgrdEDI1.Rows)
            {
                if (!ValidateEDI(dr.Index))
                {
                    break;
                }
            }
            // Because ValidateEDI clears the provider on each call and the loop stops at a
            // failure, a non-empty error here means some row failed.
            if (errorProvider1.GetError(dgrdEDI1) != string.Empty)
            {
                // Overrides the button's OK result so the form is not closed.
                this.DialogResult = DialogResult.None;
                return;
            }
            UpdateDatasetEDI();
        }

        private void tabPage1_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles bad input in the first five input rows. Unparseable text shows a message and
        /// cancels the commit. Errors in later rows, including the row 5 combo, are ignored.
        /// </summary>
        private void dgrdEDI1_DataError(object sender, System.Windows.Forms.DataGridViewDataErrorEventArgs e)
        {
            float result = 0;
            if (e.RowIndex < 5)
            {
                bool err = float.TryParse(dgrdEDI1[e.ColumnIndex, e.RowIndex].EditedFormattedValue.ToString(), out result);
                if (!err)
                {
                    MessageBox.Show("Number Expected.", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// An attached handler, even an empty one, stops DataGridView from showing its default
        /// error dialog for the output grid.
        /// </summary>
        private void dgrdEDI3_DataError(object sender, System.Windows.Forms.DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// Runs the EDI calculation. It needs the global calculated flag, then validates the inputs
        /// and saves them to WinflowsData.EDI. Outside of loading it fills stream 43 from the form.
        /// It calls CalcsHelper.CalculateEDI and reloads both grids from the results, showing the
        /// error list when the returned counter is non-zero.
        /// </summary>
        private void btnCalculate_Click(object sender, EventArgs e)
        {
            double errorCounter = 0;

            // Calculation is refused until Globals.IsEDICalculated has been set.
            if (!Globals.IsEDICalculated)
            {
                MessageBox.Show("Calculate RO data first !", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Same validation as btnOK_Click. The first failing row stops the loop and leaves its
            // error showing.
            foreach (DataGridViewRow dr in dgrdEDI1.Rows)
            {
                if (!ValidateEDI(dr.Index))
                {
                    break;
                }
            }
            if (errorProvider1.GetError(dgrdEDI1) != string.Empty)
            {
                this.DialogResult = DialogResult.None;
                return;
            }

            // Must run before the calculation: it writes the current grid values to
            // WinflowsData.EDI and sets outputFlow.
            UpdateDatasetEDI();

            // Stream 43 is cleared, then given the output flow in internal units, plus pH,
            // internal temperature, alkalinity and SDI from the composition tab.
            if (!m_isStatus)
            {
                AppUI.Data.StreamsHelper.ZeroStream(43);
                AppUI.Data.WinflowsData.streams[43].Flow = Convert.ToSingle(outputFlow);
                AppUI.Data.WinflowsData.streams[43].PH = Utilities.GetValue(lblPH.Text);
                AppUI.Data.WinflowsData.streams[43].Temperature = Utilities.GetValue(UnitHelper.ToIntTemp(Utilities.GetValue(lblTemperature.Text), UnitHelper.TempUnit));
                AppUI.Data.WinflowsData.streams[43].Alkalinity = Utilities.GetValue(lblTotalAlkalinity.Text);
                AppUI.Data.WinflowsData.streams[43].SDI = Utilities.GetValue(lblSDI.Text);
                // The 34 ion values are copied from the stream named by the locator's raw value
                // (32, 46 or 47), not from the remapped id that LoadFeedData uses. Any other
                // locator value leaves the ions as ZeroStream set them.
                if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 32)
                {
                    Array.Copy(WinflowsData.streams[32].Ions, WinflowsData.streams[43].Ions, 34);
                }
                else if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 46)
                {
                    Array.Copy(WinflowsData.streams[46].Ions, WinflowsData.streams[43].Ions, 34);
                }
                else if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 47)
                {
                    Array.Copy(WinflowsData.streams[47].Ions, WinflowsData.streams[43].Ions, 34);
                }
            }
            // The calculation reads and updates WinflowsData.EDI using stream 43 and returns an
            // error counter.
            errorCounter = CalcsHelper.CalculateEDI(WinflowsData.EDI, 43);
            // The reloads use copies of the updated table, so the values shown are the calculated
            // ones, converted to display units.
            LoadEDIValueGrid(WinflowsData.EDI.Copy());
            LoadOutputGrid(WinflowsData.EDI.Copy());
            // Any non-zero counter opens the error dialog modally after the grids are refreshed.
            if (errorCounter != 0)
            {
                CalcErrors calcErrors = new CalcErrors(true);
                calcErrors.ShowDialog();
            }
        }

        /// <summary>
        /// Records the TDS value when the box gets focus, so that Leave can scale the composition
        /// by the change.
        /// </summary>
        private void lblTDS_Enter(object sender, EventArgs e)
        {
            tdsOld = Utilities.GetValue(lblTDS.Text);
        }

        /// <summary>
        /// When the TDS box changes from a non-zero value, scales every mg/l value and the
        /// alkalinity by new/old, re-derives each row from mg/l, and rebalances. For example, going
        /// from 500 to 1000 doubles each ion and turns alkalinity 120 into 240.
        /// </summary>
        private void lblTDS_Leave(object sender, System.EventArgs e)
        {
            int rowCount=0;

            tdsNew = Utilities.GetValue(lblTDS.Text);
            // An old value of 0 is skipped, since it would cause a division by zero.
            if (tdsOld != tdsNew && tdsOld != 0)
            {
                btnCommit.Enabled = false;
                btnBalance.Enabled = true;
                foreach (DataRow dr in (dgrdWaterWork.DataSource as DataTable).Rows)
                {
                    // rowCount follows the table's row order, assuming the grid shows the rows in
                    // that same order.
                    dr["mg/l"] = Utilities.GetValue(dr["mg/l"]) * tdsNew / tdsOld;
                    UpdateRowValues(rowCount, 2);
                    rowCount++;
                }
                // Alkalinity is scaled by the same ratio before Balance reads it.
                lblTotalAlkalinity.Text = (Utilities.GetValue(lblTotalAlkalinity.Text) * tdsNew / tdsOld).ToString("0.00");

                try
                {
                    Balance();

                }
                catch (ApplicationException ex)
                {
                    MessageBox.Show(ex.Message, "EDI");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Captures the alkalinity for comparison in lblTotalAlkalinity_Leave.
        /// </summary>
        private void lblTotalAlkalinity_Enter(object sender, EventArgs e)
        {
            alkOld = Utilities.GetValue(this.lblTotalAlkalinity.Text);
        }

        /// <summary>
        /// Captures the pH for comparison in lblPH_Leave.
        /// </summary>
        private void lblPH_Enter(object sender, EventArgs e)
        {
            pHOld = Utilities.GetValue(this.lblPH.Text);
        }

        /// <summary>
        /// Captures the displayed temperature for comparison in lblTemperature_Leave.
        /// </summary>
        private void lblTemperature_Enter(object sender, EventArgs e)
        {
            tempOld = Utilities.GetValue(this.lblTemperature.Text);
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are disposed only on an explicit Dispose, not during
            // finalization.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dgrdEDI1 = new System.Windows.Forms.DataGridView();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.dgrdEDI3 = new System.Windows.Forms.DataGridView();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.btnCommit = new System.Windows.Forms.Button();
            this.btnBalance = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnAddCl = new System.Windows.Forms.Button();
            this.btnAddNa = new System.Windows.Forms.Button();
            this.cmbIonLibrary = new System.Windows.Forms.ComboBox();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnCalculate = new System.Windows.Forms.Button();
            this.tabPage2.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgrdEDI1)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgrdEDI3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCaPO4
            // 
            this.lblCaPO4.Visible = false;
            // 
            // lblTemperature
            // 
            this.lblTemperature.Leave += new System.EventHandler(this.lblTemperature_Leave);
            this.lblTemperature.Enter += new System.EventHandler(this.lblTemperature_Enter);
            // 
            // lblPH
            // 
            this.lblPH.Leave += new System.EventHandler(this.lblPH_Leave);
            this.lblPH.Enter += new System.EventHandler(this.lblPH_Enter);
            // 
            // lblTDS
            // 
            this.lblTDS.Leave += new System.EventHandler(this.lblTDS_Leave);
            this.lblTDS.Enter += new System.EventHandler(this.lblTDS_Enter);
            // 
            // lblTotalAlkalinity
            // 
            this.lblTotalAlkalinity.Leave += new System.EventHandler(this.lblTotalAlkalinity_Leave);
            this.lblTotalAlkalinity.Enter += new System.EventHandler(this.lblTotalAlkalinity_Enter);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.btnCalculate);
            this.tabPage2.Controls.Add(this.btnExport);
            this.tabPage2.Controls.Add(this.btnImport);
            this.tabPage2.Controls.Add(this.label1);
            this.tabPage2.Controls.Add(this.btnOK);
            this.tabPage2.Controls.Add(this.btnCancel);
            this.tabPage2.Controls.Add(this.groupBox4);
            this.tabPage2.Controls.Add(this.groupBox2);
            this.tabPage2.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.tabPage2.Size = new System.Drawing.Size(763, 570);
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.cmbIonLibrary);
            this.groupBox11.Controls.SetChildIndex(this.lblNote, 0);
            this.groupBox11.Controls.SetChildIndex(this.label109, 0);
            this.groupBox11.Controls.SetChildIndex(this.cmbIonLibrary, 0);
            // 
            // tabControl1
            // 
            this.tabControl1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.tabControl1.Size = new System.Drawing.Size(771, 599);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.btnAddNa);
            this.tabPage1.Controls.Add(this.btnAddCl);
            this.tabPage1.Controls.Add(this.btnClear);
            this.tabPage1.Controls.Add(this.btnBalance);
            this.tabPage1.Controls.Add(this.btnCommit);
            this.tabPage1.Size = new System.Drawing.Size(763, 570);
            this.tabPage1.Leave += new System.EventHandler(this.tabPage1_Leave);
            this.tabPage1.Controls.SetChildIndex(this.lblCaPO4, 0);
            this.tabPage1.Controls.SetChildIndex(this.label26, 0);
            this.tabPage1.Controls.SetChildIndex(this.groupBox5, 0);
            this.tabPage1.Controls.SetChildIndex(this.groupBox1, 0);
            this.tabPage1.Controls.SetChildIndex(this.groupBox11, 0);
            this.tabPage1.Controls.SetChildIndex(this.btnCommit, 0);
            this.tabPage1.Controls.SetChildIndex(this.btnBalance, 0);
            this.tabPage1.Controls.SetChildIndex(this.btnClear, 0);
            this.tabPage1.Controls.SetChildIndex(this.btnAddCl, 0);
            this.tabPage1.Controls.SetChildIndex(this.btnAddNa, 0);
            // 
            // label109
            // 
            this.label109.Location = new System.Drawing.Point(74, 18);
            this.label109.Visible = true;
            // 
            // label26
            // 
            this.label26.Visible = false;
            // 
            // lblNote
            // 
            this.lblNote.Size = new System.Drawing.Size(429, 15);
            this.lblNote.Text = "Note:- Alkalinity is Input. First execute Balance button, if required Add Na / Cl.";
            this.lblNote.Visible = true;
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.Controls.Add(this.dgrdEDI1);
            this.groupBox2.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox2.Location = new System.Drawing.Point(5, 7);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox2.Size = new System.Drawing.Size(376, 500);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Input / System Parameters";
            // 
            // dgrdEDI1
            // 
            this.dgrdEDI1.AllowUserToAddRows = false;
            this.dgrdEDI1.AllowUserToDeleteRows = false;
            this.dgrdEDI1.AllowUserToResizeColumns = false;
            this.dgrdEDI1.AllowUserToResizeRows = false;
            this.dgrdEDI1.BackgroundColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgrdEDI1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgrdEDI1.ColumnHeadersHeight = 35;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.Format = "0.000";
            dataGridViewCellStyle2.NullValue = null;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgrdEDI1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgrdEDI1.GridColor = System.Drawing.SystemColors.MenuHighlight;
            this.dgrdEDI1.Location = new System.Drawing.Point(5, 17);
            this.dgrdEDI1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dgrdEDI1.Name = "dgrdEDI1";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgrdEDI1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgrdEDI1.RowHeadersVisible = false;
            this.dgrdEDI1.RowTemplate.Height = 29;
            this.dgrdEDI1.Size = new System.Drawing.Size(352, 472);
            this.dgrdEDI1.TabIndex = 9;
            this.dgrdEDI1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgrdEDI1_CellEndEdit);
            this.dgrdEDI1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgrdEDI1_DataError);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.dgrdEDI3);
            this.groupBox4.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox4.Location = new System.Drawing.Point(388, 7);
            this.groupBox4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox4.Size = new System.Drawing.Size(372, 500);
            this.groupBox4.TabIndex = 5;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Calculated Output Parameters";
            // 
            // dgrdEDI3
            // 
            this.dgrdEDI3.AllowUserToAddRows = false;
            this.dgrdEDI3.AllowUserToDeleteRows = false;
            this.dgrdEDI3.AllowUserToResizeColumns = false;
            this.dgrdEDI3.AllowUserToResizeRows = false;
            this.dgrdEDI3.BackgroundColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgrdEDI3.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgrdEDI3.ColumnHeadersHeight = 34;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.Format = "0.000";
            dataGridViewCellStyle5.NullValue = null;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgrdEDI3.DefaultCellStyle = dataGridViewCellStyle5;
            this.dgrdEDI3.GridColor = System.Drawing.SystemColors.MenuHighlight;
            this.dgrdEDI3.Location = new System.Drawing.Point(4, 19);
            this.dgrdEDI3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dgrdEDI3.Name = "dgrdEDI3";
            this.dgrdEDI3.ReadOnly = true;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgrdEDI3.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgrdEDI3.RowHeadersVisible = false;
            this.dgrdEDI3.RowTemplate.Height = 24;
            this.dgrdEDI3.Size = new System.Drawing.Size(362, 468);
            this.dgrdEDI3.TabIndex = 0;
            this.dgrdEDI3.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgrdEDI3_DataError);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.SteelBlue;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnCancel.Location = new System.Drawing.Point(585, 523);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 28);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.SteelBlue;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnOK.Location = new System.Drawing.Point(673, 523);
            this.btnOK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 28);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(6, 551);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(518, 16);
            this.label1.TabIndex = 9;
            this.label1.Text = "Note :- First execute Balance button of Feed Water Analysis tab to enable the Cal" +
    "culate button.";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // btnCommit
            // 
            this.btnCommit.BackColor = System.Drawing.Color.SteelBlue;
            this.btnCommit.Enabled = false;
            this.btnCommit.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCommit.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnCommit.Location = new System.Drawing.Point(686, 544);
            this.btnCommit.Name = "btnCommit";
            this.btnCommit.Size = new System.Drawing.Size(75, 25);
            this.btnCommit.TabIndex = 18;
            this.btnCommit.Text = "OK";
            this.btnCommit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCommit.UseVisualStyleBackColor = false;
            this.btnCommit.Click += new System.EventHandler(this.btnCommit_Click);
            // 
            // btnBalance
            // 
            this.btnBalance.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnBalance.BackColor = System.Drawing.Color.SteelBlue;
            this.btnBalance.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBalance.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnBalance.Location = new System.Drawing.Point(451, 1180);
            this.btnBalance.Name = "btnBalance";
            this.btnBalance.Size = new System.Drawing.Size(104, 25);
            this.btnBalance.TabIndex = 19;
            this.btnBalance.Text = "Balance";
            this.btnBalance.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnBalance.UseVisualStyleBackColor = false;
            this.btnBalance.Click += new System.EventHandler(this.btnBalance_Click);
            // 
            // btnClear
            // 
            this.btnClear.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnClear.BackColor = System.Drawing.Color.SteelBlue;
            this.btnClear.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClear.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnClear.Location = new System.Drawing.Point(32, 1180);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(104, 25);
            this.btnClear.TabIndex = 20;
            this.btnClear.Text = "Clear Values";
            this.btnClear.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnClear.UseVisualStyleBackColor = false;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnAddCl
            // 
            this.btnAddCl.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnAddCl.BackColor = System.Drawing.Color.SteelBlue;
            this.btnAddCl.Enabled = false;
            this.btnAddCl.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddCl.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnAddCl.Location = new System.Drawing.Point(341, 1180);
            this.btnAddCl.Name = "btnAddCl";
            this.btnAddCl.Size = new System.Drawing.Size(104, 25);
            this.btnAddCl.TabIndex = 21;
            this.btnAddCl.Text = "Add Chloride";
            this.btnAddCl.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAddCl.UseVisualStyleBackColor = false;
            this.btnAddCl.Click += new System.EventHandler(this.btnAddCl_Click);
            // 
            // btnAddNa
            // 
            this.btnAddNa.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnAddNa.BackColor = System.Drawing.Color.SteelBlue;
            this.btnAddNa.Enabled = false;
            this.btnAddNa.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddNa.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnAddNa.Location = new System.Drawing.Point(231, 1180);
            this.btnAddNa.Name = "btnAddNa";
            this.btnAddNa.Size = new System.Drawing.Size(104, 25);
            this.btnAddNa.TabIndex = 22;
            this.btnAddNa.Text = "Add Sodium";
            this.btnAddNa.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAddNa.UseVisualStyleBackColor = false;
            this.btnAddNa.Click += new System.EventHandler(this.btnAddNa_Click);
            // 
            // cmbIonLibrary
            // 
            this.cmbIonLibrary.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIonLibrary.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbIonLibrary.FormattingEnabled = true;
            this.cmbIonLibrary.Items.AddRange(new object[] {
            "Typical sea Water"});
            this.cmbIonLibrary.Location = new System.Drawing.Point(186, 15);
            this.cmbIonLibrary.Name = "cmbIonLibrary";
            this.cmbIonLibrary.Size = new System.Drawing.Size(227, 24);
            this.cmbIonLibrary.TabIndex = 3;
            this.cmbIonLibrary.SelectedIndexChanged += new System.EventHandler(this.cmbIonLibrary_SelectedIndexChanged);
            // 
            // btnExport
            // 
            this.btnExport.BackColor = System.Drawing.Color.SteelBlue;
            this.btnExport.Font = new System.Drawing.Font("Arial Unicode MS", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExport.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnExport.Location = new System.Drawing.Point(8, 523);
            this.btnExport.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(175, 28);
            this.btnExport.TabIndex = 11;
            this.btnExport.Text = "Save Water Analysis && EDI";
            this.btnExport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnExport.UseVisualStyleBackColor = false;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnImport
            // 
            this.btnImport.BackColor = System.Drawing.Color.SteelBlue;
            this.btnImport.Font = new System.Drawing.Font("Arial Unicode MS", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImport.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnImport.Location = new System.Drawing.Point(186, 523);
            this.btnImport.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(175, 28);
            this.btnImport.TabIndex = 10;
            this.btnImport.TabStop = false;
            this.btnImport.Text = "Open Water Analysis && EDI";
            this.btnImport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnImport.UseVisualStyleBackColor = false;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnCalculate
            // 
            this.btnCalculate.BackColor = System.Drawing.Color.SteelBlue;
            this.btnCalculate.Enabled = false;
            this.btnCalculate.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCalculate.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnCalculate.Location = new System.Drawing.Point(497, 523);
            this.btnCalculate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.Size = new System.Drawing.Size(80, 28);
            this.btnCalculate.TabIndex = 12;
            this.btnCalculate.Text = "Calculate";
            this.btnCalculate.UseVisualStyleBackColor = false;
            this.btnCalculate.Click += new System.EventHandler(this.btnCalculate_Click);
            // 
            // EDI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.ClientSize = new System.Drawing.Size(771, 599);
            this.Location = new System.Drawing.Point(0, 0);
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.Name = "EDI";
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgrdEDI1)).EndInit();
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgrdEDI3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
