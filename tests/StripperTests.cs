/*
 * Checks the product CO2 stripper on a single-stage design. The Stripper dialog stores a CO2
 * target in the Stripping row with key 4. Calculating then brings stream 33 to that target, while
 * stream 30 keeps the unstripped value. A target above the inlet raises error 34 and leaves
 * streams 30 and 33 with the same CO2.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AppUI;
using AppUI.Data;
using Xunit;

public class StripperTests
{
	/// <summary>
	/// CO2 takes the mg/l of the row with IonID 21 from the stream's output composition.
	/// </summary>
	static double CO2(int stream) => Convert.ToDouble(StreamsHelper.GetStreamCompositionForOutput(stream).Select("IonID = 21")[0]["mg/l"]);

	/// <summary>A single-stage design with the product stripper switched on, as its toolbar button leaves it.</summary>
	static void ProductStripperDesign()
	{
		Designs.New();
		Designs.Feed(Designs.BrackishWater);
		Designs.Flows(50f, 75f);
		Designs.Array(1, "AG-400", 6, 6);
		FlowsheetData.isProductStripper = true;
		// The row with key 4 starts with all three flags off and all three values 0; the dialog
		// then edits it.
		WinflowsData.Stripping.Rows.Add(4, false, 0, false, 0, false, 0);
	}

	static void StripCO2To(string target)
	{
		Stripper stripper = Dialogs.Open(new Stripper(1, "SinglePass", 3));
		Dialogs.Find<CheckBox>(stripper, "chkProdCO2").Checked = true;
		Dialogs.Find<TextBox>(stripper, "txtProdCO2").Text = target;
		Assert.Equal(DialogResult.OK, Dialogs.Ok(stripper));
	}

	[Fact]
	public void TheProductStripperLowersTheCO2OfTheProduct()
	{
		ProductStripperDesign();
		Designs.Calculate(Calculation.CalculateSingleStage);
		double before = CO2(33);
		Assert.True(before > 5);

		StripCO2To("2");
		DataRow row = WinflowsData.Stripping.Rows.Find(4);
		Assert.True((bool)row["isCO2"]);
		Assert.Equal(2.0, (double)row["CO2Concentration"]);

		Designs.Calculate(Calculation.CalculateSingleStage);
		Assert.InRange(CO2(33), 1.9, 2.1);
		// Stream 30 still equals the value measured before stripping, so only stream 33 changed.
		Assert.Equal(before, CO2(30), 3);
	}

	[Fact]
	public void ATargetAboveTheInletIsWarnedOfAndNothingIsStripped()
	{
		ProductStripperDesign();
		StripCO2To("1000");
		Designs.Calculate(Calculation.CalculateSingleStage);
		// Error 34 is set, and since nothing was stripped streams 30 and 33 hold the same CO2.
		Assert.True(ErrorHelper.TestError(34));
		Assert.Equal(CO2(30), CO2(33), 3);
	}
}
