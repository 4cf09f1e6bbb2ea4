using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using AppUI.Data;
using AppUI.Utility;

namespace AppUI
{
    /// <summary>
    /// Base form of a unit operation: the first page holds the water analysis of the unit's feed
    /// (ion grid, water parameters, saturation), the second page the unit itself. The analysis
    /// boxes are read-only until the derived unit opens them for editing.
    /// </summary>
    public partial class UnitOps : Form
    {
        public UnitOps()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The project arguments are kept by the derived unit; the base layout does not depend on
        /// them.
        /// </summary>
        public UnitOps(int projId, bool isNew, bool isWizard)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wired to Load here, so a derived unit overrides it and loads its own analysis after
        /// calling this one. The base has no data of its own to load. Each page is shown once
        /// first: under Mono a grid on a page not yet shown resets its columns when the page is
        /// first shown, which would undo the unit's grid layout.
        /// </summary>
        protected virtual void UnitOps_Load(object sender, EventArgs e)
        {
            tabControl1.SelectedTab = tabPage2;
            tabControl1.SelectedTab = tabPage1;
        }

        /// <summary>
        /// Binds an ion composition (IonID, Ion, then mg/l, meq/l, ppm as CaCO3 and molal; a
        /// project composition also carries Polarity, Charge and Mass, which stay hidden). The
        /// table itself is the DataSource, and its row order is the grid's row order. The totals
        /// and the carbonate species, which the balance computes, are read-only.
        /// </summary>
        protected void LoadIonCompositionGrid(DataTable composition)
        {
            foreach (DataColumn column in composition.Columns)
            {
                column.ReadOnly = false;
            }
            dgrdWaterWork.DataSource = composition;
            foreach (DataGridViewColumn column in dgrdWaterWork.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                column.Width = 70;
                column.DefaultCellStyle.Format = "0.00";
            }
            foreach (string name in new string[] { "IonID", "Polarity", "Charge", "Mass" })
            {
                if (dgrdWaterWork.Columns.Contains(name))
                {
                    dgrdWaterWork.Columns[name].Visible = false;
                }
            }
            dgrdWaterWork.Columns["meq/l"].DefaultCellStyle.Format = "0.0000";
            dgrdWaterWork.Columns["molal"].DefaultCellStyle.Format = "0.000E+00";
            dgrdWaterWork.Columns["molal"].Width = 80;
            dgrdWaterWork.Columns["Ion"].Width = 150;
            dgrdWaterWork.Columns["Ion"].ReadOnly = true;
            dgrdWaterWork.Columns["Ion"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgrdWaterWork.Columns["Ion"].DefaultCellStyle.BackColor = System.Drawing.Color.AliceBlue;
            foreach (DataGridViewRow row in dgrdWaterWork.Rows)
            {
                int ionId = Convert.ToInt32(row.Cells["IonID"].Value);
                if (ionId == 10 || ionId == 23)
                {
                    row.ReadOnly = true;
                    row.DefaultCellStyle.BackColor = System.Drawing.Color.SteelBlue;
                    row.DefaultCellStyle.ForeColor = System.Drawing.Color.White;
                }
                else if (ionId >= 20 && ionId <= 22)
                {
                    row.ReadOnly = true;
                    row.DefaultCellStyle.BackColor = System.Drawing.Color.AliceBlue;
                }
            }
        }

        /// <summary>
        /// Shows the saturation figures of the grid analysis at the temperature, pH and recovery
        /// in the boxes. Stream 0 stands for the analysis as last balanced (the molal library and
        /// stream 0 hold it); another stream ID uses that stream's pairs.
        /// </summary>
        protected void CalcSaturation(int streamId)
        {
            ArrayList saturation = Utilities.CalculateSaturation(dgrdWaterWork.DataSource as DataTable,
                Utilities.GetValue(UnitHelper.ToIntTemp(Utilities.GetValue(lblTemperature.Text), UnitHelper.TempUnit)),
                Utilities.GetValue(lblPH.Text), Convert.ToInt32(Utilities.GetValue(lblRecovery.Text)), streamId);
            lblBaSO4.Text = saturation[0].ToString();
            lblCaF2.Text = saturation[1].ToString();
            lblSiO2.Text = saturation[2].ToString();
            lblSrSO4.Text = saturation[3].ToString();
            lblLSI.Text = saturation[4].ToString();
            lblCaSO4.Text = saturation[5].ToString();
            lblCaPO4.Text = saturation[6].ToString();
            lblStruvite.Text = saturation[7].ToString();
            lblCCPP.Text = saturation[8].ToString();
            // The osmotic pressure comes in the display pressure unit, named by label17.
            lblOsmoticPressure.Text = saturation[9].ToString();
            lblConductivity.Text = saturation[10].ToString();
            lblSnDI.Text = saturation[11].ToString();
            lblDensity.Text = saturation[12].ToString();
        }
    }
}
