using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using AppUI.Data;

namespace AppUI
{
	/// <summary>
	/// The dialog shape shared by the energy recovery devices (ERI, Turbo, Pelton): the device's
	/// parameter table (ID, UnitID, ParamType, ParamID, Parameter, Unit, Value; ParamType 1
	/// inputs, 2 and up results) in two grids, in display units as the EDI grids show them. OK
	/// saves the editable inputs in internal units and runs the device calculation again.
	/// </summary>
	public partial class EnergyRecovery : Form
	{
		// The project table of the device and the ParamIDs the user may change.
		protected DataTable m_Table;
		protected int[] m_Editable = new int[0];
		protected DataTable dtInput;
		protected DataTable dtOutput;

		public EnergyRecovery()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Runs CalcsHelper's calculation of the device on m_Table. On an empty table it seeds the
		/// defaults from the database, but keeps them only when the calculation succeeds.
		/// </summary>
		protected virtual void CalculateDevice()
		{
		}

		protected virtual void EnergyRecovery_Load(object sender, EventArgs e)
		{
			if (m_Table.Rows.Count == 0)
			{
				CalculateDevice();
			}
			if (m_Table.Rows.Count == 0)
			{
				MessageBox.Show("Calculate RO data first !", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				this.Close();
				return;
			}
			dtInput = ToDisplay("ParamType = 1");
			dtOutput = ToDisplay("ParamType > 1");
			dgrdInput.DataSource = dtInput;
			dgrdOutput.DataSource = dtOutput;
			FormatGrid(dgrdInput);
			FormatGrid(dgrdOutput);
			foreach (DataGridViewRow row in dgrdInput.Rows)
			{
				bool editable = IsEditable(dtInput.Rows[row.Index]);
				row.Cells["Value"].ReadOnly = !editable;
				row.Cells["Value"].Style.BackColor = editable ? Color.SeaShell : Color.AliceBlue;
				row.Cells["Value"].Style.ForeColor = editable ? Color.Blue : Color.Black;
			}
		}

		private bool IsEditable(DataRow dr)
		{
			return Array.IndexOf(m_Editable, Convert.ToInt32(dr["ParamID"])) >= 0;
		}

		/// <summary>
		/// A copy of the rows the filter selects, with pressure (UnitID 2), flow (3) and power (5)
		/// in the user's units.
		/// </summary>
		private DataTable ToDisplay(string filter)
		{
			DataView view = m_Table.Copy().DefaultView;
			view.RowFilter = filter;
			DataTable dt = view.ToTable();
			foreach (DataRow dr in dt.Rows)
			{
				switch (Convert.ToInt32(dr["UnitID"]))
				{
					case 2:
						dr["Unit"] = UnitHelper.GetUnitName(2, UnitHelper.PresUnit);
						dr["Value"] = UnitHelper.ToExtPres(Convert.ToDouble(dr["Value"]), UnitHelper.PresUnit);
						break;
					case 3:
						dr["Unit"] = UnitHelper.GetUnitName(3, UnitHelper.FlowUnit);
						dr["Value"] = UnitHelper.ToExtFlow(Convert.ToDouble(dr["Value"]), UnitHelper.FlowUnit);
						break;
					case 5:
						dr["Unit"] = UnitHelper.GetUnitName(5, UnitHelper.PowerUnit);
						dr["Value"] = UnitHelper.ToExtPower(Convert.ToDouble(dr["Value"]), UnitHelper.PowerUnit);
						break;
				}
			}
			return dt;
		}

		private static void FormatGrid(DataGridView grid)
		{
			for (int i = 0; i < 4; i++)
			{
				grid.Columns[i].Visible = false;
			}
			grid.Columns["Parameter"].ReadOnly = true;
			grid.Columns["Parameter"].Width = 230;
			grid.Columns["Parameter"].DefaultCellStyle.BackColor = Color.AliceBlue;
			grid.Columns["Unit"].ReadOnly = true;
			grid.Columns["Unit"].Width = 80;
			grid.Columns["Unit"].DefaultCellStyle.BackColor = Color.AliceBlue;
			grid.Columns["Value"].Width = 110;
			grid.Columns["Value"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			grid.Columns["Value"].DefaultCellStyle.Format = "0.00";
			foreach (DataGridViewColumn column in grid.Columns)
			{
				column.SortMode = DataGridViewColumnSortMode.NotSortable;
			}
		}

		/// <summary>
		/// Percentages must lie in 0-100 and every other input must not be negative. The first
		/// wrong value is shown on the grid and keeps the form open.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			dgrdInput.EndEdit();
			errorProvider1.Clear();
			foreach (DataRow dr in dtInput.Rows)
			{
				double value = Convert.ToDouble(dr["Value"]);
				bool percent = Convert.ToString(dr["Unit"]) == "%";
				if (IsEditable(dr) && (value < 0 || (percent && value > 100)))
				{
					errorProvider1.SetError(dgrdInput, "The " + dr["Parameter"] + " value must be " + (percent ? "between 0-100" : "0 or more"));
					this.DialogResult = DialogResult.None;
					return;
				}
			}
			foreach (DataRow dr in dtInput.Rows)
			{
				if (!IsEditable(dr))
					continue;
				double value = Convert.ToDouble(dr["Value"]);
				switch (Convert.ToInt32(dr["UnitID"]))
				{
					case 2:
						value = UnitHelper.ToIntPres(value, UnitHelper.PresUnit);
						break;
					case 3:
						value = UnitHelper.ToIntFlow(value, UnitHelper.FlowUnit);
						break;
					case 5:
						value = UnitHelper.ToIntPower(value, UnitHelper.PowerUnit);
						break;
				}
				m_Table.Select("ParamID = " + dr["ParamID"])[0]["Value"] = value;
			}
			CalculateDevice();
		}

		private void dgrdInput_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			MessageBox.Show("Number Expected.", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			e.Cancel = true;
		}

		private void Form_Paint(object sender, PaintEventArgs e)
		{
			LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(0, 0, this.Width, this.Height), Color.AliceBlue, Color.LightSteelBlue, LinearGradientMode.Vertical);
			e.Graphics.FillRectangle(brush, 0, 0, this.Width, this.Height);
		}
	}
}
