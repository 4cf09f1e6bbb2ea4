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
	/// Gas stripping targets of each stripper: the CO2, H2S and NH3 left in its exit stream, in
	/// mg/l. Stripping rows are keyed 1 feed, 2 interstage/interpass, 3 pre-product, 4 product
	/// (tabs 0 to 3), with columns isCO2, CO2Concentration, isH2S, H2SConcentration, isNH3,
	/// NH3Concentration. A tab edits its row only while its stripper is on in the flowsheet.
	/// </summary>
	public partial class Stripper : Form
	{
		private int m_ProjectNumber = 0;
		private bool m_isNew = false;
		private bool m_isWizard = false;
		private int m_PageIndex = 0;
		private CheckBox[,] chkGas;
		private TextBox[,] txtGas;
		private static readonly string[] gasColumns = { "CO2Concentration", "H2SConcentration", "NH3Concentration" };

		public Stripper(int projectNum, bool isNew, bool isWizard)
		{
			InitializeComponent();
			InitializeGasControls();
			m_ProjectNumber = projectNum;
			m_isNew = isNew;
			m_isWizard = isWizard;
		}

		/// <summary>
		/// Removes the tabs the flowsheet type has no stripper for, as Dosing does; the pages are
		/// found by Name. pageIndex 0 feed, 1 inter, 2 pre-product, 3 product selects the tab.
		/// </summary>
		public Stripper(int projectNum, string typeOfDg, int pageIndex)
		{
			InitializeComponent();
			InitializeGasControls();
			m_ProjectNumber = projectNum;
			m_PageIndex = pageIndex;
			switch (typeOfDg)
			{
				case "SinglePass":
					tabControl1.TabPages.Remove(PreProductStripper);
					tabControl1.TabPages.Remove(InterstageStripper);
					break;
				case "TwoPass":
					tabControl1.TabPages.Remove(PreProductStripper);
					tabControl1.TabPages["InterstageStripper"].Text = "InterPass";
					break;
				case "TwoStage":
					tabControl1.TabPages.Remove(PreProductStripper);
					break;
				case "ThreePass":
				case "":
					tabControl1.TabPages["InterstageStripper"].Text = "InterPass";
					break;
			}
		}

		private void InitializeGasControls()
		{
			chkGas = new CheckBox[,] { { chkFeedCO2, chkFeedH2S, chkFeedNH3 }, { chkInterCO2, chkInterH2S, chkInterNH3 },
				{ chkPreProdCO2, chkPreProdH2S, chkPreProdNH3 }, { chkProdCO2, chkProdH2S, chkProdNH3 } };
			txtGas = new TextBox[,] { { txtFeedCO2, txtFeedH2S, txtFeedNH3 }, { txtInterCO2, txtInterH2S, txtInterNH3 },
				{ txtPreProdCO2, txtPreProdH2S, txtPreProdNH3 }, { txtProdCO2, txtProdH2S, txtProdNH3 } };
		}

		private static bool IsStripperOn(int location)
		{
			switch (location)
			{
				case 0: return FlowsheetData.isFeedStripper;
				case 1: return FlowsheetData.isInterStripper;
				case 2: return FlowsheetData.isPreProductStripper;
				default: return FlowsheetData.isProductStripper;
			}
		}

		private void Stripper_Load(object sender, EventArgs e)
		{
			string[] pages = { "FeedStripper", "InterstageStripper", "PreProductStripper", "ProductStripper" };
			if (m_PageIndex >= 0 && m_PageIndex < pages.Length && tabControl1.TabPages[pages[m_PageIndex]] != null)
				tabControl1.SelectedTab = tabControl1.TabPages[pages[m_PageIndex]];

			GroupBox[] groups = { grpFeed, grpInter, grpPreProd, grpProd };
			for (int location = 0; location < 4; location++)
			{
				groups[location].Enabled = IsStripperOn(location);
				DataRow dr = WinflowsData.Stripping.Rows.Find(location + 1);
				if (dr == null)
					continue;
				// Checking a box clears its target, so the saved target is written after it.
				for (int gas = 0; gas < 3; gas++)
				{
					chkGas[location, gas].Checked = Convert.ToBoolean(dr[2 * gas + 1]);
					txtGas[location, gas].Text = Utilities.GetValue(dr[gasColumns[gas]]).ToString();
				}
			}
		}

		/// <summary>
		/// Shared by every gas box: it enables its target, and an unticked gas has a target of 0.
		/// </summary>
		private void chkGas_CheckedChanged(object sender, EventArgs e)
		{
			for (int location = 0; location < 4; location++)
			{
				for (int gas = 0; gas < 3; gas++)
				{
					if (chkGas[location, gas] == sender)
					{
						txtGas[location, gas].Enabled = chkGas[location, gas].Checked;
						txtGas[location, gas].Text = "0";
					}
				}
			}
		}

		/// <summary>
		/// Digits, backspace and one decimal character are accepted, as in Dosing.
		/// </summary>
		private void txtGas_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (!char.IsNumber(e.KeyChar) && e.KeyChar != 8 && !e.KeyChar.Equals(Globals.DecimalChar.ToCharArray()[0]))
			{
				e.Handled = true;
			}
			if ((sender as TextBox).Text.Contains(Globals.DecimalChar) && e.KeyChar == Globals.DecimalChar.ToCharArray()[0])
			{
				e.Handled = true;
			}
		}

		private void txtGas_Leave(object sender, EventArgs e)
		{
			if (Utilities.GetValue((sender as TextBox).Text) < 0 || Utilities.GetValue((sender as TextBox).Text) > 10000)
			{
				MessageBox.Show("Target value must be in the range of 0 - 10000", "Range Validation");
				(sender as TextBox).Text = "0";
				(sender as TextBox).Focus();
			}
		}

		/// <summary>
		/// Writes the row of every stripper that is on, adding it when missing.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			for (int location = 0; location < 4; location++)
			{
				if (!IsStripperOn(location))
					continue;
				DataRow dr = WinflowsData.Stripping.Rows.Find(location + 1);
				if (dr == null)
					dr = WinflowsData.Stripping.Rows.Add(location + 1, false, 0, false, 0, false, 0);
				for (int gas = 0; gas < 3; gas++)
				{
					dr[2 * gas + 1] = chkGas[location, gas].Checked;
					dr[gasColumns[gas]] = Utilities.GetValue(txtGas[location, gas].Text);
				}
			}
		}

		private void Form_Paint(object sender, PaintEventArgs e)
		{
			LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(0, 0, this.Width, this.Height), Color.AliceBlue, Color.LightSteelBlue, LinearGradientMode.Vertical);
			e.Graphics.FillRectangle(brush, 0, 0, this.Width, this.Height);
		}
	}
}
