using AppUI.Data;

namespace AppUI
{
	/// <summary>
	/// Pelton wheel on the concentrate: the PeltonWheel table and CalcsHelper.CalculatePelton.
	/// Outlet pressure, power cost and wheel efficiency are inputs; the other input rows are
	/// filled by the calculation.
	/// </summary>
	public class Pelton : EnergyRecovery
	{
		public Pelton()
		{
			m_Table = WinflowsData.PeltonWheel;
			m_Editable = new int[] { 1, 2, 10 };
			this.Text = "Pelton Wheel";
		}

		protected override void CalculateDevice()
		{
			CalcsHelper.CalculatePelton(WinflowsData.PeltonWheel);
		}
	}
}
