using System.Windows.Forms;
using AppUI;
using AppUI.Data;
using Xunit;
using static Dialogs;

public class DosingTests
{
	[Fact]
	public void AcidToPH6AtTheFeedLowersTheConcentratesPH()
	{
		// Brackish water at the analysis' pH 7, 100 gpm of product at 75 %, 4 x 6 AG-400.
		Designs.New();
		Designs.Feed(Designs.BrackishWater, 25f, 7f);
		Designs.Flows(22.712f, 75f);
		Designs.Array(1, "AG-400", 4, 6);
		Designs.Calculate(Calculation.CalculateSingleStage);
		double undosed = WinflowsData.streams[34].PH;

		// Input > Dosing on a single-pass flowsheet: sulfuric acid to pH 6 at the feed.
		Dosing dosing = Open(new Dosing(1, "SinglePass", 0));
		Find<ComboBox>(dosing, "cmbPreFeedChem").SelectedValue = 1;
		Find<RadioButton>(dosing, "rbPrePH").Checked = true;
		Find<TextBox>(dosing, "txtPrePh").Text = "6";
		Assert.Equal(DialogResult.OK, Ok(dosing));
		Assert.True(FlowsheetData.isFeedPreDose);

		Designs.Calculate(Calculation.CalculateSingleStage);
		// The dose in mg/l, as the report shows it.
		Assert.InRange((double)WinflowsData.Dosing.Rows.Find(1)["AddedKGPCM"] * 1000, 145, 155);
		Assert.InRange(undosed - WinflowsData.streams[34].PH, 0.8, 1.2);

		// A dose of the permeate, for which the dialog left no option chosen, keeps the feed's dose on.
		FlowsheetData.isProduct1Dose = true;
		WinflowsData.DoseLocator.Rows.Add(32, 1);
		Designs.Calculate(Calculation.CalculateSingleStage);
		Assert.True(FlowsheetData.isFeedPreDose);
	}
}
