using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using AppUI.Data;
using AppUI.Utility;

namespace AppUI
{
    /// <summary>
    /// The feed water analysis (stream 0). A water profile, or the project's own analysis, is
    /// edited and balanced here, and OK makes it the project's feed. The grid holds a
    /// WAComposition table: IonID, Ion, Polarity, Charge, Mass, then mg/l (5), meq/l (6),
    /// ppm as CaCO3 (7) and molal (8).
    /// </summary>
    public partial class WaterAnalysisForm : UnitOps
    {
        private int m_ProjectNum;
        private bool m_isWizard;
        // True while the form fills its lists, so binding the profile list does not reload the
        // grid.
        private bool m_isStatus;
        private string m_NewWaterProfileName = string.Empty;
        private string m_textOld;
        // Stream 0 as it was when the form opened. Balancing writes the analysis into stream 0
        // (the saturation of silica and phosphates reads it there), so closing without OK puts
        // it back.
        private double[] m_feedIons;
        private DAL objWaterAn = new DAL();

        public WaterAnalysisForm()
        {
            InitializeComponent();
        }

        public WaterAnalysisForm(int projectNum, bool isNew, bool isWizard)
            : base(projectNum, isNew, isWizard)
        {
            m_ProjectNum = projectNum;
            m_isWizard = isWizard;
            InitializeComponent();
        }

        /// <summary>
        /// Shows the project's feed when it has one. A new feed starts from the default water
        /// profile with 25 °C, pH 7 and the usual SDI, recovery and fouling.
        /// </summary>
        protected override void UnitOps_Load(object sender, EventArgs e)
        {
            m_isStatus = true;
            base.UnitOps_Load(sender, e);
            tabControl1.TabPages.Remove(tabPage2);
            if (m_isWizard)
            {
                btnOK.Text = "Next >>";
                btnCancel.Text = "<< Back";
                btnExit.Visible = true;
            }
            label17.Text = UnitHelper.GetUnitName((int)MeasureUnitType.Pressure, UnitHelper.PresUnit);
            Temperature.Text += " (" + UnitHelper.GetUnitName((int)MeasureUnitType.Temperature, UnitHelper.TempUnit) + ")";
            lblTemperature.ReadOnly = lblPH.ReadOnly = lblTDS.ReadOnly = lblTotalAlkalinity.ReadOnly = false;

            cmbFeedSource.DisplayMember = "Name";
            cmbFeedSource.ValueMember = "ID";
            cmbFeedSource.DataSource = MasterData.FeedSource;
            cmbFeedSource.SelectedValue = FlowsheetData.FeedSource;
            FillIonLibraryCombo();
            m_feedIons = (double[])WinflowsData.streams[0].Ions.Clone();

            if (WinflowsData.WAComposition.Rows.Count > 0)
            {
                LoadProjectFeed();
            }
            else
            {
                lblTemperature.Text = UnitHelper.ToExtTemp(25, UnitHelper.TempUnit).ToString("0.00");
                lblPH.Text = "7.00";
                lblSDI.Text = "4";
                lblRecovery.Text = "75";
                lblFouling.Text = "0.90";
                txtTurbidity.Text = "0";
                cmbIonLibrary.SelectedValue = (cmbIonLibrary.DataSource as DataTable).Select("[Default] = 1")[0]["IonLibraryID"];
                LoadLibrary(Convert.ToInt32(cmbIonLibrary.SelectedValue));
            }
            m_isStatus = false;
        }

        private void FillIonLibraryCombo()
        {
            cmbIonLibrary.DisplayMember = "Name";
            cmbIonLibrary.ValueMember = "IonLibraryId";
            cmbIonLibrary.DataSource = objWaterAn.FillIonLibraryCombo(1);
        }

        /// <summary>
        /// Shows the project's analysis as the last OK, or the multiple feed blend, left it. It is
        /// not a stored profile, so the profile list shows the first entry, User Defined.
        /// </summary>
        private void LoadProjectFeed()
        {
            DataRow analysis = WinflowsData.WaterAnalysis.Rows[0];
            lblTemperature.Text = UnitHelper.ToExtTemp(Utilities.GetValue(analysis["Temperature"]), UnitHelper.TempUnit).ToString("0.00");
            lblPH.Text = Utilities.GetValue(analysis["pH"]).ToString("0.00");
            lblTotalAlkalinity.Text = Utilities.GetValue(analysis["Alkalinity"]).ToString("0.00");
            lblSDI.Text = Utilities.GetValue(analysis["SDI"]).ToString();
            lblRecovery.Text = Utilities.GetValue(analysis["Recovery"]).ToString();
            lblFouling.Text = Utilities.GetValue(analysis["Fouling"]).ToString("0.00");
            txtTurbidity.Text = Utilities.GetValue(analysis["Turbidity"]).ToString();
            cmbIonLibrary.SelectedIndex = 0;
            LoadIonCompositionGrid(WinflowsData.WAComposition.Copy());
            try
            {
                Balance();
            }
            catch (ApplicationException)
            {
            }
        }

        /// <summary>
        /// Shows a stored water profile. Its alkalinity follows from its carbonate and bicarbonate
        /// at the pH in the box, as for an imported analysis. The empty profile has nothing to
        /// balance yet.
        /// </summary>
        private void LoadLibrary(int ionLibraryId)
        {
            DataTable composition = objWaterAn.FillIonComposition(true, m_ProjectNum, ionLibraryId);
            LoadIonCompositionGrid(composition);
            float tds = (float)Utilities.CalculateTDS(composition, 5);
            float density = Convert.ToSingle((Chemistry.CalculateDensity(tds, InternalTemperature()) - (tds / 1000)) / 1000);
            lblTotalAlkalinity.Text = Chemistry.TotalAlkalinity(Utilities.GetValue(composition.Select("IonID = 22")[0]["mg/l"]),
                Utilities.GetValue(composition.Select("IonID = 20")[0]["mg/l"]), Utilities.GetValue(lblPH.Text), density).ToString("0.00");
            try
            {
                Balance();
            }
            catch (ApplicationException)
            {
            }
        }

        private float InternalTemperature()
        {
            return Utilities.GetValue(UnitHelper.ToIntTemp(Utilities.GetValue(lblTemperature.Text), UnitHelper.TempUnit));
        }

        /// <summary>
        /// Speciates the analysis at the temperature, pH and alkalinity in the boxes, which sets
        /// the bicarbonate, carbon dioxide and carbonate rows, then sums the totals and puts the
        /// balanced ions into stream 0. An empty analysis throws an ApplicationException and can
        /// not be accepted.
        /// </summary>
        private void Balance()
        {
            DataTable composition = dgrdWaterWork.DataSource as DataTable;
            double density, wtSolute, ionicStrength, tds = 0;
            bool negative = false;
            btnOK.Enabled = false;
            btnBalance.Enabled = true;
            try
            {
                Utilities.CalculateMolalForIons(composition, InternalTemperature(), Utilities.GetValue(lblPH.Text), Utilities.GetValue(lblTotalAlkalinity.Text), false, 5, out density, out wtSolute, out ionicStrength, out tds);
                foreach (DataRow dr in composition.Select("IonID >= 20 and IonID <= 22"))
                {
                    if (Utilities.GetValue(dr["mg/l"]) < 0)
                    {
                        dr["mg/l"] = dr["meq/l"] = dr["ppm as CaCO3"] = dr["molal"] = 0;
                        negative = true;
                    }
                }
                if (negative)
                {
                    MessageBox.Show("Please Change Alkalinity or pH. HCO3, CO3 and CO2 Values are Negetive.", "Winflows");
                }
                UpdateSum();
                for (int i = 0; i < 34; i++)
                {
                    WinflowsData.streams[0].Ions[i] = Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(i + 1)["Molal"]);
                }
            }
            finally
            {
                lblTDS.Text = tds.ToString("0.00");
                CalcSaturation(0);
            }
        }

        /// <summary>
        /// Sums the cation (IonID below 10) and anion rows, carbon dioxide left out, adding H+ and
        /// OH- (molal library rows 1 and 12) to a side that is not empty. Only a balanced analysis
        /// can be accepted; otherwise the short side can be made up with sodium or chloride. The
        /// speciation already makes up the charge with sodium or chloride, but the meq/l figures
        /// are single precision (about 1e-4 meq/l at sea-water strength), so a gap below 0.01
        /// meq/l counts as balanced.
        /// </summary>
        private void UpdateSum()
        {
            float cationMgl = 0, cationMeq = 0, cationPpm = 0, anionMgl = 0, anionMeq = 0, anionPpm = 0;
            DataTable composition = dgrdWaterWork.DataSource as DataTable;
            foreach (DataRow dr in composition.Rows)
            {
                int ionId = Convert.ToInt32(dr["IonID"]);
                if (ionId < 10)
                {
                    cationMgl += Utilities.GetValue(dr["mg/l"]);
                    cationMeq += Utilities.GetValue(dr["meq/l"]);
                    cationPpm += Utilities.GetValue(dr["ppm as CaCO3"]);
                }
                else if (ionId != 10 && ionId != 21 && ionId != 23)
                {
                    anionMgl += Utilities.GetValue(dr["mg/l"]);
                    anionMeq += Utilities.GetValue(dr["meq/l"]);
                    anionPpm += Utilities.GetValue(dr["ppm as CaCO3"]);
                }
            }
            if (cationMeq > 0)
            {
                cationMeq += Convert.ToSingle(MasterData.IonLibraryMolal.Rows.Find(1)["meq/l"]);
                cationPpm += Convert.ToSingle(MasterData.IonLibraryMolal.Rows.Find(1)["ppm as CaCO3"]);
            }
            if (anionMeq > 0)
            {
                anionMeq += Math.Abs(Convert.ToSingle(MasterData.IonLibraryMolal.Rows.Find(12)["meq/l"]));
                anionPpm += Math.Abs(Convert.ToSingle(MasterData.IonLibraryMolal.Rows.Find(12)["ppm as CaCO3"]));
            }
            DataRow cations = composition.Select("IonID = 10")[0];
            cations["mg/l"] = Math.Round(cationMgl, 2);
            cations["meq/l"] = Math.Round(cationMeq, 5);
            cations["ppm as CaCO3"] = Math.Round(cationPpm, 2);
            DataRow anions = composition.Select("IonID = 23")[0];
            anions["mg/l"] = Math.Round(anionMgl, 2);
            anions["meq/l"] = Math.Round(anionMeq, 5);
            anions["ppm as CaCO3"] = Math.Round(anionPpm, 2);

            btnAddCl.Enabled = cationMeq - anionMeq >= 0.01f;
            btnAddNa.Enabled = anionMeq - cationMeq >= 0.01f;
            btnOK.Enabled = !btnAddCl.Enabled && !btnAddNa.Enabled && cationMeq > 0;
            btnBalance.Enabled = !btnOK.Enabled;
        }

        private void btnBalance_Click(object sender, EventArgs e)
        {
            try
            {
                Balance();
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message, "Water Analysis");
            }
        }

        private void btnAddNa_Click(object sender, EventArgs e)
        {
            AddToIon(3);
        }

        private void btnAddCl_Click(object sender, EventArgs e)
        {
            AddToIon(12);
        }

        /// <summary>
        /// Adds the gap between the cation and anion totals (meq/l) to sodium (3) or chloride (12)
        /// and balances again. Example: cations 5.20 and anions 4.80 meq/l add 0.40 meq/l, 14.18
        /// mg/l, of chloride.
        /// </summary>
        private void AddToIon(int ionId)
        {
            DataTable composition = dgrdWaterWork.DataSource as DataTable;
            float gap = Math.Abs(Utilities.GetValue(composition.Select("IonID = 10")[0]["meq/l"]) - Utilities.GetValue(composition.Select("IonID = 23")[0]["meq/l"]));
            DataRow dr = composition.Select("IonID = " + ionId)[0];
            dr["mg/l"] = Utilities.GetValue(dr["mg/l"]) + gap * IonHelper.GetIonEquivWt(ionId);
            btnBalance_Click(null, EventArgs.Empty);
        }

        /// <summary>
        /// A meq/l or ppm as CaCO3 entry is turned into mg/l through the ion's equivalent weight,
        /// and the analysis is balanced again from mg/l. An mg/l value outside 0 - 100000 is reset
        /// to zero.
        /// </summary>
        private void dgrdWaterWork_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataRow dr = (dgrdWaterWork.DataSource as DataTable).Rows[e.RowIndex];
            float value = Utilities.GetValue(dr[e.ColumnIndex]);
            if (e.ColumnIndex == 6)
            {
                dr["mg/l"] = value * IonHelper.GetIonEquivWt(Convert.ToInt32(dr["IonID"]));
            }
            else if (e.ColumnIndex == 7)
            {
                dr["mg/l"] = value * IonHelper.GetIonEquivWt(Convert.ToInt32(dr["IonID"])) / 50.0435f;
            }
            if (Utilities.GetValue(dr["mg/l"]) < 0 || Utilities.GetValue(dr["mg/l"]) > 100000)
            {
                MessageBox.Show("mg/l value must range between 0 - 100000", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                dr["mg/l"] = 0;
            }
            btnBalance_Click(null, EventArgs.Empty);
        }

        private void dgrdWaterWork_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            MessageBox.Show("Number Expected.", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            e.Cancel = true;
        }

        private void Parameter_Enter(object sender, EventArgs e)
        {
            m_textOld = (sender as TextBox).Text;
        }

        /// <summary>
        /// A changed temperature, pH or alkalinity balances the analysis again. A value out of
        /// range is put back.
        /// </summary>
        private void Parameter_Leave(object sender, EventArgs e)
        {
            TextBox box = sender as TextBox;
            string range = string.Empty;
            if (box.Text == m_textOld)
            {
                return;
            }
            if (box == lblPH && (Utilities.GetValue(box.Text) < 0 || Utilities.GetValue(box.Text) > 14))
            {
                range = "pH value must be in the range of 0 - 14";
            }
            else if (box == lblTemperature && (InternalTemperature() < 0 || InternalTemperature() > 100))
            {
                range = "Temperature must be in the range " + UnitHelper.ToExtTemp(0, UnitHelper.TempUnit) + " - " + UnitHelper.ToExtTemp(100, UnitHelper.TempUnit) + ".";
            }
            else if (box == lblTotalAlkalinity && (Utilities.GetValue(box.Text) < 0 || Utilities.GetValue(box.Text) > 100000))
            {
                range = "Alkalinity value must be in the range of 0 - 100000";
            }
            if (range != string.Empty)
            {
                MessageBox.Show(range, "Range Validation");
                box.Text = m_textOld;
                return;
            }
            btnBalance_Click(null, EventArgs.Empty);
        }

        /// <summary>
        /// A new TDS scales every ion and the alkalinity by new/old and balances again. Example:
        /// changing 500 to 1000 doubles each of them. An old TDS of 0 has nothing to scale.
        /// </summary>
        private void lblTDS_Leave(object sender, EventArgs e)
        {
            float tdsOld = Utilities.GetValue(m_textOld);
            float tdsNew = Utilities.GetValue(lblTDS.Text);
            if (tdsOld == tdsNew || tdsOld == 0)
            {
                return;
            }
            foreach (DataRow dr in (dgrdWaterWork.DataSource as DataTable).Rows)
            {
                dr["mg/l"] = Utilities.GetValue(dr["mg/l"]) * tdsNew / tdsOld;
            }
            lblTotalAlkalinity.Text = (Utilities.GetValue(lblTotalAlkalinity.Text) * tdsNew / tdsOld).ToString("0.00");
            btnBalance_Click(null, EventArgs.Empty);
        }

        private void cmbIonLibrary_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isStatus || cmbIonLibrary.SelectedValue == null)
            {
                return;
            }
            LoadLibrary(Convert.ToInt32(cmbIonLibrary.SelectedValue));
        }

        /// <summary>
        /// Saves the analysis as a water profile. The User Defined entry (0) is saved under a new
        /// name; a stored profile is updated, and renamed first when the name is changed.
        /// </summary>
        private void btnSaveProfile_Click(object sender, EventArgs e)
        {
            int ionLibraryId = Convert.ToInt32(cmbIonLibrary.SelectedValue);
            string currentName = cmbIonLibrary.Text;
            if (ionLibraryId != 0 && MessageBox.Show("Do You want to Update the Water Profile " + currentName, "Update Water Profile", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            RenameForm rename = ionLibraryId != 0 ? new RenameForm(currentName) : new RenameForm();
            rename.Text = "Water Profile Name";
            m_NewWaterProfileName = string.Empty;
            rename.Rename_OnClose += new RenameCloseHandler(rename_Rename_OnClose);
            if (rename.ShowDialog(this) != DialogResult.OK || m_NewWaterProfileName == string.Empty)
            {
                return;
            }
            if (ionLibraryId != 0 && m_NewWaterProfileName != currentName)
            {
                objWaterAn.UpdateCustomLibName(m_NewWaterProfileName, currentName);
            }
            objWaterAn.SaveCustomLibrary(dgrdWaterWork.DataSource as DataTable, m_NewWaterProfileName, ionLibraryId == 0, 5);

            m_isStatus = true;
            FillIonLibraryCombo();
            cmbIonLibrary.Text = m_NewWaterProfileName;
            m_isStatus = false;
        }

        private void rename_Rename_OnClose(string newName)
        {
            m_NewWaterProfileName = newName;
        }

        /// <summary>
        /// Deletes the chosen stored profile. The analysis on screen stays, now as User Defined.
        /// </summary>
        private void btnDeleteProfile_Click(object sender, EventArgs e)
        {
            if (Convert.ToInt32(cmbIonLibrary.SelectedValue) != 0 && MessageBox.Show("Do You Want To Delete This Water Profile.", "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                objWaterAn.DeleteCustomLibrary(cmbIonLibrary.Text);
                m_isStatus = true;
                FillIonLibraryCombo();
                m_isStatus = false;
            }
        }

        /// <summary>
        /// Blends up to three feeds. On OK the multiple feed form has already written the blend
        /// into the project's analysis, which is shown here to be accepted.
        /// </summary>
        private void btnMultipleFeed_Click(object sender, EventArgs e)
        {
            MultipleFeedForm multipleFeed = new MultipleFeedForm(m_ProjectNum);
            DialogResult result = multipleFeed.ShowDialog(this);
            m_isStatus = true;
            if (multipleFeed.isNewWASaved)
            {
                FillIonLibraryCombo();
            }
            if (result == DialogResult.OK)
            {
                LoadProjectFeed();
            }
            m_isStatus = false;
        }

        /// <summary>
        /// Balances once more; a balanced analysis becomes the project's feed: the WaterAnalysis
        /// and WAComposition rows, stream 0, and stream 1's Streams and StreamsComposition rows,
        /// from which the flowsheet rebuilds stream 0 when the project is opened. The feed flow is
        /// not part of the analysis; the flow specification sets it.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            btnBalance_Click(null, EventArgs.Empty);
            if (!btnOK.Enabled)
            {
                DialogResult = DialogResult.None;
                return;
            }
            DataTable composition = dgrdWaterWork.DataSource as DataTable;
            float temperature = InternalTemperature();
            float pH = Utilities.GetValue(lblPH.Text);
            float alkalinity = Utilities.GetValue(lblTotalAlkalinity.Text);
            float sdi = Utilities.GetValue(lblSDI.Text);
            FlowsheetData.FeedSource = Convert.ToInt32(cmbFeedSource.SelectedValue);

            WinflowsData.WaterAnalysis.Rows.Clear();
            WinflowsData.WaterAnalysis.Rows.Add(temperature, pH, alkalinity, Utilities.GetValue(txtTurbidity.Text), sdi, Utilities.GetValue(lblFouling.Text),
                Utilities.GetValue(lblTDS.Text), 0, 0, FlowsheetData.FeedSource, 0, Utilities.GetValue(lblRecovery.Text), 0);
            WinflowsData.WAComposition.Rows.Clear();
            foreach (DataRow dr in composition.Rows)
            {
                WinflowsData.WAComposition.Rows.Add(dr.ItemArray);
            }

            WinflowsData.streams[0].Temperature = temperature;
            WinflowsData.streams[0].PH = pH;
            WinflowsData.streams[0].SDI = sdi;
            WinflowsData.streams[0].Alkalinity = alkalinity;
            // Only the feed is kept in these two tables.
            WinflowsData.WinflowsDataBase.StreamsComposition.Rows.Clear();
            WinflowsData.WinflowsDataBase.Streams.Rows.Clear();
            WinflowsData.WinflowsDataBase.Streams.Rows.Add(1, temperature, sdi, WinflowsData.streams[0].Pressure, pH, alkalinity, WinflowsData.streams[0].Flow);
            for (int i = 0; i < 34; i++)
            {
                WinflowsData.WinflowsDataBase.StreamsComposition.Rows.Add(1, i + 1, WinflowsData.streams[0].Ions[i]);
            }

            FlowsheetData.isFeedOK = true;
            Globals.SelWaterIndex = FlowsheetData.FeedSource;
            Globals.FeedTemp = Utilities.GetValue(lblTemperature.Text);
            // The first stage always runs at the feed temperature.
            Globals.RO1Temp = Globals.FeedTemp;
            DialogResult = DialogResult.OK;
        }

        private void WaterAnalysisForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
            {
                Array.Copy(m_feedIons, WinflowsData.streams[0].Ions, m_feedIons.Length);
            }
        }

        private void WaterAnalysisForm_Paint(object sender, PaintEventArgs e)
        {
            LinearGradientBrush lgb = new LinearGradientBrush(new Rectangle(0, 0, this.Width, this.Height), Color.AliceBlue, Color.LightSteelBlue, LinearGradientMode.Vertical);
            e.Graphics.FillRectangle(lgb, 0, 0, this.Width, this.Height);
        }
    }
}
