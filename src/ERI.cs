using System;
using System.Data;
using System.Windows.Forms;
using AppUI.Data;
using AppUI.Utility;

namespace AppUI
{
	/// <summary>
	/// Work exchanger (ERD type 1, WeX) or pressure exchanger (type 2, PeX): the WorkExchanger
	/// table and CalcsHelper.CalculateWorkExchanger. Input ParamID 1 is the booster pump mode,
	/// 1 Auto (efficiencies from the flow) or 0 Manual (ParamIDs 5-7 as entered).
	/// </summary>
	public class ERI : EnergyRecovery
	{
		private int m_ERDType = 0;

		public ERI()
		{
			m_Table = WinflowsData.WorkExchanger;
			m_Editable = new int[] { 1, 2, 3, 4, 5, 6, 7 };
			if (WinflowsData.ERDLocator.Rows.Count > 0)
				m_ERDType = Convert.ToInt32(WinflowsData.ERDLocator.Rows[0][0]);
			this.Text = m_ERDType == 1 ? "Work Exchanger (WeX)" : "Pressure Exchanger (PeX)";
			dgrdInput.CellFormatting += new DataGridViewCellFormattingEventHandler(dgrdInput_CellFormatting);
			dgrdInput.CellParsing += new DataGridViewCellParsingEventHandler(dgrdInput_CellParsing);
			dgrdOutput.CellFormatting += new DataGridViewCellFormattingEventHandler(dgrdOutput_CellFormatting);
		}

		protected override void CalculateDevice()
		{
			CalcsHelper.CalculateWorkExchanger(WinflowsData.WorkExchanger);
		}

		/// <summary>
		/// The pump mode is picked by name. The work exchanger has no model, units or lubrication
		/// flow to show (ParamIDs 13-17), as in the report.
		/// </summary>
		protected override void EnergyRecovery_Load(object sender, EventArgs e)
		{
			base.EnergyRecovery_Load(sender, e);
			if (dtInput == null)
				return;
			DataGridViewComboBoxCell cmbMode = new DataGridViewComboBoxCell();
			cmbMode.Items.AddRange(new object[] { "Auto", "Manual" });
			cmbMode.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
			dgrdInput.Rows[0].Cells["Value"] = cmbMode;
			if (m_ERDType == 1)
			{
				foreach (DataGridViewRow row in dgrdOutput.Rows)
				{
					int paramId = Convert.ToInt32(dtOutput.Rows[row.Index]["ParamID"]);
					row.Visible = paramId < 13 || paramId > 17;
				}
			}
		}

		private bool IsPumpMode(int rowIndex, int columnIndex)
		{
			return dgrdInput.Columns[columnIndex].Name == "Value" && Convert.ToInt32(dtInput.Rows[rowIndex]["ParamID"]) == 1;
		}

		private void dgrdInput_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (IsPumpMode(e.RowIndex, e.ColumnIndex))
			{
				e.Value = Utilities.GetValue(e.Value) == 1 ? "Auto" : "Manual";
				e.FormattingApplied = true;
			}
		}

		private void dgrdInput_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
		{
			if (IsPumpMode(e.RowIndex, e.ColumnIndex))
			{
				e.Value = Convert.ToString(e.Value) == "Auto" ? 1d : 0d;
				e.ParsingApplied = true;
			}
		}

		private void dgrdOutput_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (dgrdOutput.Columns[e.ColumnIndex].Name == "Value" && Convert.ToInt32(dtOutput.Rows[e.RowIndex]["ParamID"]) == 13)
			{
				DataRow model = MasterData.WorkExchModels.Rows.Find(Utilities.GetValue(dtOutput.Rows[e.RowIndex]["Value"]));
				if (model != null)
				{
					e.Value = model["WorkExchModelName"];
					e.FormattingApplied = true;
				}
			}
		}
	}
}
