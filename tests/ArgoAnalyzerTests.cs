/*
 * Checks the antiscalant dialog on a calculated seawater design. The first test opens it, picks
 * the second antiscalant, clicks OK and reads the row written to WinflowsData.Argo. The second
 * calls CalculateArgo directly and compares its Ratio table across recoveries. Each test first
 * rebuilds the shared static project, because the dialog reads the calculated streams.
 */
using System.Data;
using System.Windows.Forms;
using AppUI;
using AppUI.Data;
using Xunit;

public class ArgoAnalyzerTests
{
	/// <summary>
	/// Seawater at 40 m³/h product and 45% recovery, through one stage of 6 vessels with 6 AD-400
	/// elements each.
	/// </summary>
	static void CalculatedSeaWaterDesign()
	{
		Designs.New();
		Designs.Feed(Designs.SeaWater);
		Designs.Flows(40f, 45f);
		Designs.Array(1, "AD-400", 6, 6);
		Designs.Calculate(Calculation.CalculateSingleStage);
	}

	[Fact]
	public void TheFeedAnalysisWritesTheChosenAntiscalantAndItsDose()
	{
		CalculatedSeaWaterDesign();
		ArgoAnalyzer form = Dialogs.Open(new ArgoAnalyzer(0, false, false, 1));
		// The dialog opens at the design's own 45% recovery.
		Assert.Equal(45m, Dialogs.Find<NumericUpDown>(form, "nudRecovery").Value);
		Dialogs.Find<ComboBox>(form, "cmbAntiscalant").SelectedIndex = 1;
		Assert.Equal(DialogResult.OK, Dialogs.Ok(form));

		// Phosphonate blend: the concentrate holds 12 mg/l, so the feed takes 12 * (1 - 0.45).
		DataRow row = WinflowsData.Argo.Rows.Find(1);
		Assert.Equal(1, row[1]);
		Assert.Equal("RO", row[2]);
		Assert.Equal("Phosphonate blend", row["AScalantName"]);
		Assert.Equal(6.6, (float)row["DosedPPM"], 4);
		Assert.Equal(6.6 * StreamsHelper.GetStreamFlow(6) * 86.4, (float)row["BrinePPM"], 2);
		// The recovery was left as opened, and the flag is expected to stay 0.
		Assert.Equal(0, Globals.ArgoChangedRecovery);
	}

	[Fact]
	public void SaturationRisesWithRecoveryAfterACalculation()
	{
		CalculatedSeaWaterDesign();
		ArgoAnalyzer argo = new ArgoAnalyzer(0, true, false, 1);
		argo.CalculateArgo(StreamsHelper.GetStreamCompositionForOutput(StreamsHelper.GetStreamComposition(6)), argo.dtAntiscalants, StreamsHelper.GetStreampH(6), 45, Globals.Temperature, 1, 0, false, false, false, false, false, false, StreamsHelper.GetStreampH(6), 0);
		foreach (int salt in new[] { 1, 2, 3, 4, 5, 9 })
		{
			// Ratio is indexed first by recovery percent and then by salt number. Each listed salt
			// must rise from 0% to 45% and on to 75%.
			Assert.True(argo.Ratio[0, salt] < argo.Ratio[45, salt] && argo.Ratio[45, salt] < argo.Ratio[75, salt], "salt " + salt);
		}
	}
}
