/*
 * Loads the program's option values from Globals, UnitHelper and the exe configuration into a
 * tabbed dialog, and on OK checks the convergence fields, then writes every value back to those
 * same three places. The unit combo boxes are filled by BindUnits from the UnitHelper.Units table.
 * The report check boxes find their settings by name, with the first three characters of the
 * control name dropped. On OK the stored temperatures are converted from the old temperature unit
 * to the new one, so the old unit must be read before UnitHelper.TempUnit is reassigned.
 */
using System;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AppUI.Data;
using AppUI.Utility;

namespace AppUI
{
    /// <summary>
    /// The program's options, one page each: 1 units, 2 general, 3 A and B value factors, 4 pump,
    /// 5 report, 6 convergence tuning. OK writes them to the settings file and sets the values
    /// the program reads.
    /// </summary>
    public partial class OptionsForm : Form
    {
        /// <summary>
        /// One-based number of the tab shown on load. The default of 1 opens the first tab, and a
        /// value outside 1 to the tab count leaves the selection unchanged.
        /// </summary>
        private int m_Page = 1;

        public OptionsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens the dialog on a chosen page. For example, page 6 sets SelectedIndex 5, which is
        /// the Convergence tab.
        /// </summary>
        public OptionsForm(int page)
        {
            InitializeComponent();
            m_Page = page;
        }

        private void OptionsForm_Load(object sender, EventArgs e)
        {
            BindUnits(cmbPressure, UnitHelper.UNIT_PRES, UnitHelper.MAX_PRES_UNITS, UnitHelper.PresUnit);
            BindUnits(cmbTemperature, UnitHelper.UNIT_TEMP, UnitHelper.MAX_TEMP_UNITS, UnitHelper.TempUnit);
            BindUnits(cmbFlow, UnitHelper.UNIT_FLOW, UnitHelper.MAX_FLOW_UNITS, UnitHelper.FlowUnit);
            BindUnits(cmbFlux, UnitHelper.UNIT_FLUX, UnitHelper.MAX_FLUX_UNITS, UnitHelper.FluxUnit);
            BindUnits(cmbPower, UnitHelper.UNIT_POWER, UnitHelper.MAX_POWER_UNITS, UnitHelper.PowerUnit);

            txtUser.Text = Globals.User;
            radDAPC.Checked = Globals.isDAPC;
            radMultiplier.Checked = !Globals.isDAPC;
            chkPumpDischarge.Checked = Globals.isPumpDischargePressure;

            // Each report check box is named after its setting.
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Substring(3) drops the "chk" prefix, so chkInputSummary reads the InputSummary
            // setting. The cast needs every control on the Report tab to be a CheckBox.
            // Convert.ToBoolean takes "True" or "False" text, which is the form the OK handler
            // writes.
            foreach (Control chk in tabReport.Controls)
                ((CheckBox)chk).Checked = Convert.ToBoolean(config.AppSettings.Settings[chk.Name.Substring(3)].Value);

            txtMaxElementCounter.Text = Globals.MaxElementCounter.ToString();
            txtPermIonPairTolerance.Text = Globals.PermIonPairTolerance.ToString();
            txtRecycleTolerance.Text = Globals.RecycleTolerance.ToString();
            txtMaxVariation.Text = Globals.MaxVariation.ToString();

            if (m_Page >= 1 && m_Page <= tabOptions.TabPages.Count)
                tabOptions.SelectedIndex = m_Page - 1;
        }

        /// <summary>
        /// Lists the units of one kind that the conversions handle and selects the current one.
        /// </summary>
        private void BindUnits(ComboBox cmb, short unitType, short maxUnits, short unit)
        {
            // Keeps only the rows of this unit kind whose subunitid is at most maxUnits, sorted by
            // subunitid. For example, unitid = 1 and subunitid <= 3 lists subunits 1 to 3 of kind
            // 1.
            DataView view = new DataView(UnitHelper.Units, "unitid = " + unitType + " and subunitid <= " + maxUnits,
                "subunitid", DataViewRowState.CurrentRows);
            // ToTable copies the filtered rows into a new table, which becomes the combo box's own
            // data source.
            DataTable units = view.ToTable();
            cmb.DisplayMember = "symbol";
            cmb.ValueMember = "subunitid";
            cmb.DataSource = units;
            // The short is converted to the subunitid column's type so that it compares equal to
            // the listed values and the current unit is selected.
            cmb.SelectedValue = Convert.ChangeType(unit, units.Columns["subunitid"].DataType);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Set first so that valid input closes the dialog. If validation fails, it is reset to
            // None below and the form stays open.
            DialogResult = DialogResult.OK;
            int maxElementCounter = 0;
            // All four convergence fields must be greater than zero, and the element iteration
            // count must also parse as an integer. For example, "0" or "abc" in any field fails.
            if (!int.TryParse(txtMaxElementCounter.Text, out maxElementCounter) || maxElementCounter <= 0 ||
                Utilities.GetValue(txtPermIonPairTolerance.Text) <= 0 || Utilities.GetValue(txtRecycleTolerance.Text) <= 0 ||
                Utilities.GetValue(txtMaxVariation.Text) <= 0)
            {
                tabOptions.SelectedTab = tabConvergence;
                MessageBox.Show("The convergence values must be numbers greater than zero.", "Winflows",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                DialogResult = DialogResult.None;
                return;
            }

            // The unit in force before OK, used below as the source unit for the temperature
            // conversions.
            short tempUnit = UnitHelper.TempUnit;
            UnitHelper.PresUnit = Convert.ToInt16(cmbPressure.SelectedValue);
            UnitHelper.TempUnit = Convert.ToInt16(cmbTemperature.SelectedValue);
            UnitHelper.FlowUnit = Convert.ToInt16(cmbFlow.SelectedValue);
            UnitHelper.FluxUnit = Convert.ToInt16(cmbFlux.SelectedValue);
            UnitHelper.PowerUnit = Convert.ToInt16(cmbPower.SelectedValue);
            // The feed and pass temperatures are held in display units, so they follow the unit.
            Globals.FeedTemp = (float)UnitHelper.ConvertTemperature(Globals.FeedTemp, tempUnit, UnitHelper.TempUnit);
            Globals.RO1Temp = (float)UnitHelper.ConvertTemperature(Globals.RO1Temp, tempUnit, UnitHelper.TempUnit);
            Globals.RO2Temp = (float)UnitHelper.ConvertTemperature(Globals.RO2Temp, tempUnit, UnitHelper.TempUnit);
            Globals.RO3Temp = (float)UnitHelper.ConvertTemperature(Globals.RO3Temp, tempUnit, UnitHelper.TempUnit);
            // A project's own units replace the settings when the project is loaded.
            WinflowsData.ProjectUnits.Clear();
            // Clearing first leaves ProjectUnits with exactly one row holding the five chosen
            // units.
            WinflowsData.ProjectUnits.Rows.Add(UnitHelper.PresUnit, UnitHelper.TempUnit, UnitHelper.FlowUnit,
                UnitHelper.FluxUnit, UnitHelper.PowerUnit);

            Globals.User = txtUser.Text;
            Globals.isDAPC = radDAPC.Checked;
            Globals.isPumpDischargePressure = chkPumpDischarge.Checked;
            Globals.MaxElementCounter = maxElementCounter;
            Globals.PermIonPairTolerance = Utilities.GetValue(txtPermIonPairTolerance.Text);
            Globals.RecycleTolerance = Utilities.GetValue(txtRecycleTolerance.Text);
            Globals.MaxVariation = Utilities.GetValue(txtMaxVariation.Text);

            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            config.AppSettings.Settings["Pressure"].Value = UnitHelper.PresUnit.ToString();
            config.AppSettings.Settings["Temperature"].Value = UnitHelper.TempUnit.ToString();
            config.AppSettings.Settings["Flow"].Value = UnitHelper.FlowUnit.ToString();
            config.AppSettings.Settings["Flux"].Value = UnitHelper.FluxUnit.ToString();
            config.AppSettings.Settings["Power"].Value = UnitHelper.PowerUnit.ToString();
            config.AppSettings.Settings["User"].Value = Globals.User;
            // Written as "1" or "0", unlike the other flags, which are written as True or False;
            // whatever reads this setting must accept that form.
            config.AppSettings.Settings["isDAPC"].Value = Globals.isDAPC ? "1" : "0";
            config.AppSettings.Settings["isPumpDischargePressure"].Value = Globals.isPumpDischargePressure.ToString();
            foreach (Control chk in tabReport.Controls)
                config.AppSettings.Settings[chk.Name.Substring(3)].Value = ((CheckBox)chk).Checked.ToString();
            config.AppSettings.Settings["MaxElementCounter"].Value = maxElementCounter.ToString();
            // The trimmed text is saved as typed, not the parsed value held in Globals.
            config.AppSettings.Settings["PermIonPairTolerance"].Value = txtPermIonPairTolerance.Text.Trim();
            config.AppSettings.Settings["RecycleTolerance"].Value = txtRecycleTolerance.Text.Trim();
            config.AppSettings.Settings["MaxVariationPermFlow"].Value = txtMaxVariation.Text.Trim();
            // Modified mode writes only the changed settings. RefreshSection makes later reads of
            // appSettings return the saved values instead of cached ones.
            config.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
        }

        private void Form_Paint(object sender, PaintEventArgs e)
        {
            // Fills the whole form from AliceBlue at the top to LightSteelBlue at the bottom.
            System.Drawing.Drawing2D.LinearGradientBrush brushformback =
                new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, Width, Height),
                Color.AliceBlue, Color.LightSteelBlue, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            e.Graphics.FillRectangle(brushformback, 0, 0, this.Width, this.Height);
        }
    }
}
