/*
 * Drives the dialogs of three energy-recovery devices on one seawater design and checks their
 * outputs. SeaWaterDesign builds the shared starting design, Value reads one ParamID's value from
 * a device table, and Enter edits one input row in a dialog's grid and presses OK. Each test
 * calculates first, changes one parameter through a dialog, then compares outputs. The
 * turbocharger and Pelton results are checked straight after OK with no new calculation, so those
 * dialogs' OK also updates the output rows.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AppUI;
using AppUI.Data;
using Xunit;

public class EnergyRecoveryTests
{
	/// <summary>
	/// Seawater feed, 40 m3/h of product at 45 % recovery, one stage of 6 vessels holding 6 AD-400
	/// each.
	/// </summary>
	static void SeaWaterDesign()
	{
		Designs.New();
		Designs.Feed(Designs.SeaWater);
		Designs.Flows(40f, 45f);
		Designs.Array(1, "AD-400", 6, 6);
	}

	/// <summary>
	/// Uses the first row with that ParamID; indexing [0] throws IndexOutOfRangeException when the
	/// table has no such row.
	/// </summary>
	static double Value(DataTable device, int paramId) => Convert.ToDouble(device.Select("ParamID = " + paramId)[0]["Value"]);

	/// <summary>Opens the device's dialog, puts a value in the input row of the ParamID, clicks OK.</summary>
	static DialogResult Enter(Form form, int paramId, double value)
	{
		Dialogs.Open(form);
		DataGridView inputs = Dialogs.Find<DataGridView>(form, "dgrdInput");
		foreach (DataGridViewRow row in inputs.Rows)
		{
			// Rows are matched through the bound DataRowView, so the grid has to be bound to a
			// table with a ParamID column; every matching row gets the value.
			if (Convert.ToInt32(((DataRowView)row.DataBoundItem)["ParamID"]) == paramId)
				row.Cells["Value"].Value = value;
		}
		return Dialogs.Ok(form);
	}

	[Fact]
	public void ThePressureExchangerLowersTheHighPressurePumpPower()
	{
		SeaWaterDesign();
		FlowsheetData.isERI = true;
		ERDLocator locator = Dialogs.Open(new ERDLocator());
		Dialogs.Find<RadioButton>(locator, "optPressureExchanger").Checked = true;
		Dialogs.Ok(locator);
		Designs.Calculate(Calculation.CalculateSingleStage);
		// The salinity increase with the device's default inputs, kept as the baseline for the
		// comparison after the edit.
		double salinityIncrease = Value(WinflowsData.WorkExchanger, 21);

		// The stored 3.0 shows that the grid edit reached the table before the recalculation.
		Assert.Equal(DialogResult.OK, Enter(new ERI(), 3, 3.0));
		Assert.Equal(3.0, Value(WinflowsData.WorkExchanger, 3));
		Designs.Calculate(Calculation.CalculateSingleStage);

		// Power savings are measured against the same pump moving the whole feed.
		double hpPump = Value(WinflowsData.WorkExchanger, 25), total = Value(WinflowsData.WorkExchanger, 30), savings = Value(WinflowsData.WorkExchanger, 22);
		// Savings plus total stands for a pump moving the whole feed; the high-pressure pump must
		// draw less than 60 % of that.
		Assert.True(hpPump < 0.6 * (savings + total));
		Assert.True(Value(WinflowsData.WorkExchanger, 21) < salinityIncrease);

		// A brackish design of about 150 psi in psi units: the 2 atm LP outlet keeps the pump's inlet below its discharge.
		Designs.New();
		Designs.Feed(Designs.BrackishWater);
		Designs.Flows(22.71f, 75f);
		Designs.Array(1, "AG-400", 5, 6);
		FlowsheetData.isERI = true;
		locator = Dialogs.Open(new ERDLocator());
		Dialogs.Find<RadioButton>(locator, "optPressureExchanger").Checked = true;
		Dialogs.Ok(locator);
		Designs.Calculate(Calculation.CalculateSingleStage);
		// Pump 1's inlet pressure has to stay below stream 6's pressure, and both the pump power
		// and the savings must be positive.
		Assert.True(Convert.ToDouble(WinflowsData.Pump.Rows.Find(1)["InletPress"]) < WinflowsData.streams[6].Pressure);
		Assert.True(Value(WinflowsData.WorkExchanger, 25) > 0 && Value(WinflowsData.WorkExchanger, 22) > 0);
	}

	[Fact]
	public void TheTurbochargerBoostFollowsItsEfficiency()
	{
		SeaWaterDesign();
		FlowsheetData.isTurbo = true;
		Globals.TurboOnStage = 1;
		Designs.Calculate(Calculation.CalculateSingleStage);
		double boost = Value(WinflowsData.PressureExchanger, 12);
		// The default efficiency, ParamID 10, is 50. Entering 80 scales the boost linearly, so a
		// boost of 10 becomes 10 × 80 / 50 = 16.
		Assert.Equal(50, Value(WinflowsData.PressureExchanger, 10));

		Assert.Equal(DialogResult.OK, Enter(new Turbo(), 10, 80));
		Assert.Equal(boost * 80 / 50, Value(WinflowsData.PressureExchanger, 12), 6);
		// Globals.TurboBoostPressure has to carry the same new boost as the table.
		Assert.Equal(Globals.TurboBoostPressure, Value(WinflowsData.PressureExchanger, 12), 6);
	}

	[Fact]
	public void APeltonEfficiencyOver100IsRefused()
	{
		SeaWaterDesign();
		FlowsheetData.isPelton = true;
		Designs.Calculate(Calculation.CalculateSingleStage);
		double power = Value(WinflowsData.PeltonWheel, 12);

		// An efficiency of 120 leaves the dialog open, with DialogResult.None, and the stored
		// default of 60 unchanged.
		Assert.Equal(DialogResult.None, Enter(new Pelton(), 10, 120));
		Assert.Equal(60, Value(WinflowsData.PeltonWheel, 10));

		Assert.Equal(DialogResult.OK, Enter(new Pelton(), 10, 80));
		// Power scales by 80/60. ParamID 14 must equal ParamID 13 minus ParamID 12, so values of
		// 100 and 40 give 60.
		Assert.Equal(power * 80 / 60, Value(WinflowsData.PeltonWheel, 12), 6);
		Assert.Equal(Value(WinflowsData.PeltonWheel, 13) - Value(WinflowsData.PeltonWheel, 12), Value(WinflowsData.PeltonWheel, 14), 6);
	}
}
