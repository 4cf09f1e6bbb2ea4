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
	/// Cartridge filter sizing: the filter model and its flow per TIE (ten-inch equivalent) give
	/// the number of filters and their pressure drop at the filter inlet flow of the last
	/// calculation. The CF row keeps the filter, the two result texts and the flow per TIE in gpm.
	/// </summary>
	public partial class CFForm : Form
	{
		private float flowGPM = 0;
		private bool m_isLoading = false;

		public CFForm()
		{
			InitializeComponent();
		}

		private void CFForm_Load(object sender, EventArgs e)
		{
			m_isLoading = true;
			// The inlet flow as GetCFData reads it: the flow balance solution at the filter stream.
			if (Globals.CFflowRates != null)
			{
				flowGPM = Convert.ToSingle(Math.Round(UnitHelper.ToExtFlow(Globals.CFflowRates[Globals.streamID], 5), 2));
			}
			lblFlowPerTIE.Text += " (" + UnitHelper.GetUnitName(3, UnitHelper.FlowUnit) + ")";
			lblFlow.Text += " (" + UnitHelper.GetUnitName(3, UnitHelper.FlowUnit) + ")";
			lblActualFlow.Text += " (" + UnitHelper.GetUnitName(3, UnitHelper.FlowUnit) + ")";
			lblDP.Text += " (" + UnitHelper.GetUnitName(2, UnitHelper.PresUnit) + ")";
			cmbFilter.DisplayMember = "Filter";
			cmbFilter.ValueMember = "CF_ID";
			cmbFilter.DataSource = new DAL().GetCartridgeFilters();
			m_isLoading = false;

			if (WinflowsData.CF.Rows.Count > 0)
			{
				DataRow dr = WinflowsData.CF.Rows[0];
				cmbFilter.SelectedValue = dr["CFID"];
				Calculation.CFFPT_GPM = dr["FlowPerT"] == DBNull.Value ? "4" : Convert.ToString(dr["FlowPerT"]);
				Calculate(true);
			}
			else
			{
				Calculate(false);
			}
		}

		/// <summary>
		/// Sizes the chosen filter: with the catalogue flow per TIE, or with the one in
		/// Calculation.CFFPT_GPM (gpm), then shows the results.
		/// </summary>
		private void Calculate(bool userFlowPerTIE)
		{
			float dp, flowPerTIE;
			Calculation.CFCalculation(Convert.ToInt32(cmbFilter.SelectedValue), flowGPM, out dp, out flowPerTIE, userFlowPerTIE);
			if (userFlowPerTIE)
			{
				Calculation.CFFPT = Convert.ToString(UnitHelper.ToExtFlow(UnitHelper.ToIntFlow(Convert.ToDouble(Calculation.CFFPT_GPM), 5), UnitHelper.FlowUnit));
			}
			else
			{
				Calculation.CFFPT_GPM = Convert.ToString(Calculation.filters.Rows.Find(cmbFilter.SelectedValue)["DesignFlowPerTIE"]);
			}
			txtFlowPerTIE.Text = Utilities.GetValue(Calculation.CFFPT).ToString("0.00");
			txtFlow.Text = Calculation.CFFlow;
			txtNumFilter.Text = Calculation.CFNumFilter;
			txtActualFlow.Text = Utilities.GetValue(Calculation.CFActualFlow).ToString("0.00");
			txtDP.Text = Calculation.CFDP;
			lblOutput.Text = Calculation.CFOutput;
		}

		private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!m_isLoading)
				Calculate(false);
		}

		private void txtFlowPerTIE_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (!char.IsNumber(e.KeyChar) && e.KeyChar != 8 && !e.KeyChar.Equals(Globals.DecimalChar.ToCharArray()[0]))
			{
				e.Handled = true;
			}
			if (txtFlowPerTIE.Text.Contains(Globals.DecimalChar) && e.KeyChar == Globals.DecimalChar.ToCharArray()[0])
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// A flow per TIE of zero would size no filter; it is refused and the catalogue value put back.
		/// </summary>
		private void txtFlowPerTIE_Leave(object sender, EventArgs e)
		{
			if (Utilities.GetValue(txtFlowPerTIE.Text) <= 0)
			{
				MessageBox.Show("Flow per TIE must be greater than 0", "Range Validation");
				Calculate(false);
				txtFlowPerTIE.Focus();
				return;
			}
			Calculation.CFFPT_GPM = Convert.ToString(UnitHelper.ToExtFlow(UnitHelper.ToIntFlow(Utilities.GetValue(txtFlowPerTIE.Text), UnitHelper.FlowUnit), 5));
			Calculate(true);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (WinflowsData.CF.Rows.Count == 0)
			{
				WinflowsData.CF.Rows.Add(cmbFilter.SelectedValue, Calculation.filterDetail, Calculation.dpDetail, Calculation.CFFPT_GPM);
			}
			else
			{
				DataRow dr = WinflowsData.CF.Rows[0];
				dr["CFID"] = cmbFilter.SelectedValue;
				dr[1] = Calculation.filterDetail;
				dr[2] = Calculation.dpDetail;
				dr["FlowPerT"] = Calculation.CFFPT_GPM;
			}
		}

		private void Form_Paint(object sender, PaintEventArgs e)
		{
			LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(0, 0, this.Width, this.Height), Color.AliceBlue, Color.LightSteelBlue, LinearGradientMode.Vertical);
			e.Graphics.FillRectangle(brush, 0, 0, this.Width, this.Height);
		}
	}
}
