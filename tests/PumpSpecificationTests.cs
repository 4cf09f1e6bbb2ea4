/*
 * Builds and calculates designs in the shared static data, opens the pump specification dialog
 * over them, and checks the Pump table and the dialog's labels. Each test starts a new design, and
 * two of them use CalculatedTwoPass's two-pass design with an interpass pump.
 */
using System;
using System.Windows.Forms;
using AppUI;
using AppUI.Data;
using Xunit;

public class PumpSpecificationTests
{
	/// <summary>
	/// A missing pump makes Find return null, so the indexer throws.
	/// </summary>
	static double Efficiency(int pump) => Convert.ToDouble(WinflowsData.Pump.Rows.Find(pump)["Efficiency"]);

	static void CalculatedTwoPass()
	{
		Designs.New();
		FlowsheetData.isSingleStage = false;
		FlowsheetData.isTwoPass = FlowsheetData.isInterPump = true;
		Designs.Feed(Designs.BrackishWater);
		Designs.Flows(50f, 75f, 85f);
		Designs.Array(1, "AG-400", 8, 6, 4, 6);
		Designs.Array(2, "AG-400", 4, 6, 2, 6);
		Designs.Calculate(Calculation.CalculateTwoPass);
	}

	[Fact]
	public void AutomaticEfficiencyIsTheFeedPumpsOnly()
	{
		CalculatedTwoPass();
		// Read before the dialog opens, so the checks below show that it leaves these pumps
		// unchanged.
		double interpass = Efficiency(2), preProduct = Efficiency(3);

		// Opening the dialog sets the feed pump's automatic efficiency and no other pump's.
		using (PumpSpecification form = Dialogs.Open(new PumpSpecification(1, "TwoPass", 0)))
		{
			decimal auto = Dialogs.Find<NumericUpDown>(form, "nudFPumpEfficiency").Value;
			Assert.NotEqual(89, (double)auto);
			Assert.Equal((double)auto, Efficiency(1), 2);
			Assert.Equal(interpass, Efficiency(2));
			Assert.Equal(preProduct, Efficiency(3));
		}
	}

	[Fact]
	public void TheInterpassPumpOpensBeforeThePumpTableHasItsRow()
	{
		CalculatedTwoPass();
		// As in a design whose pumps were never specified.
		WinflowsData.Pump.Clear();
		// The label must parse as a number above zero; unparsable text fails with a
		// FormatException.
		using (PumpSpecification form = Dialogs.Open(new PumpSpecification(1, "TwoPass", 1)))
			Assert.True(float.Parse(Dialogs.Find<Label>(form, "lblIPHorsePower").Text) > 0);
	}

	[Fact]
	public void AnEditedDischargePressureIsPricedAtOnce()
	{
		Designs.New();
		Designs.Feed(Designs.BrackishWater);
		Designs.Flows(50f, 75f);
		Designs.Array(1, "AG-400", 6, 6);
		Designs.Calculate(Calculation.CalculateSingleStage);
		Globals.isPumpDischargePressure = true;
		// The flag is static and shared with other tests, so finally turns it off even when an
		// assertion fails.
		try
		{
			using (PumpSpecification form = Dialogs.Open(new PumpSpecification(1, "SinglePass", 0)))
			{
				TextBox discharge = Dialogs.Find<TextBox>(form, "txtFDischargePressure");
				Label power = Dialogs.Find<Label>(form, "lblFHP");
				// Only Text changes, with no Leave, so the power label must follow the text
				// itself.
				discharge.Text = "10";
				float low = float.Parse(power.Text);
				discharge.Text = "20";
				Assert.True(float.Parse(power.Text) > low);
			}
		}
		finally { Globals.isPumpDischargePressure = false; }
	}
}
