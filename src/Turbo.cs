using AppUI.Data;

namespace AppUI
{
	/// <summary>
	/// Turbocharger on the stage Globals.TurboOnStage: the PressureExchanger table and
	/// CalcsHelper.CalculateTurbo. Outlet pressure, power cost and turbo efficiency are inputs;
	/// the other input rows are filled by the calculation.
	/// </summary>
	public class Turbo : EnergyRecovery
	{
		public Turbo()
		{
			m_Table = WinflowsData.PressureExchanger;
			m_Editable = new int[] { 1, 2, 10 };
			this.Text = "Turbocharger - Stage " + Globals.TurboOnStage;
		}

		protected override void CalculateDevice()
		{
			CalcsHelper.CalculateTurbo(WinflowsData.PressureExchanger);
		}
	}
}
