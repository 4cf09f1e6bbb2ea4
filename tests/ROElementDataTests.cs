/*
 * Tests the RO array dialog against a fresh brackish project with 20 m3/h of product. Each test
 * enters stages for a pass and presses OK, then checks the rows stored in ROData and
 * ROElementData. Some tests then run a calculation and check the product flow. The cases are a
 * two-stage single pass, a two-pass array whose second pass runs warmer, a recovery above range
 * that is refused, and re-entry with fewer stages, which drops the stale stage rows.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using AppUI;
using AppUI.Data;
using Xunit;
using static Dialogs;

public class ROElementDataTests
{
	/// <summary>
	/// A new project with a brackish feed and 20 m3/h of product.
	/// </summary>
	static void NewProject()
	{
		Designs.New();
		Designs.Feed(Designs.BrackishWater);
		Designs.Flows(20f, 75f, 75f);
	}

	/// <summary>
	/// Opens the array dialog as the flowsheet's RO button does and enters the stages of the
	/// pass on show: vessels, elements per vessel and model for each.
	/// </summary>
	static ROElementData Enter(int passType, int pass, params string[] stages)
	{
		ROElementData form = new ROElementData(0, true, false, passType, pass);
		form.Show();
		Stages(form, stages);
		return form;
	}

	[Fact]
	public void SingleStageArrayCalculates()
	{
		NewProject();
		// The strings come in triples per stage: vessels, elements per vessel, model. These six
		// make two stages of 4 and then 2 vessels of 6 AG-400 elements.
		ROElementData form = Enter(1, 0, "4", "6", "AG-400", "2", "6", "AG-400");
		Find<Button>(form, "btnOK").PerformClick();
		form.Close();

		Assert.Equal(DialogResult.OK, form.DialogResult);
		Assert.True(FlowsheetData.isArrayOK);
		// ROData is found by the key 1, and ROElementData by the pair (1, 2), the second stage of
		// pass 1, which holds its 2 vessels.
		Assert.Equal(2, WinflowsData.ROData.Rows.Find(1)["NumBanks"]);
		Assert.Equal(2, WinflowsData.ROElementData.Rows.Find(new object[] { 1, 2 })["Vessel"]);
		Designs.Calculate(Calculation.CalculateSingleStage);
		// The stream flow is multiplied by 3600 to compare it with the 20 per hour set in
		// NewProject, within 0.1 either way.
		Assert.InRange(StreamsHelper.GetStreamFlow(33) * 3600f, 19.9f, 20.1f);
		Assert.InRange(WinflowsData.streams[6].Pressure, 5, 20);
	}

	[Fact]
	public void TwoPassArrayCalculatesWithTheSecondPassWarmer()
	{
		NewProject();
		// The flowsheet flags are switched to a two-pass design before the dialog is opened with
		// pass type 2.
		FlowsheetData.isSingleStage = false;
		FlowsheetData.isTwoPass = true;
		ROElementData form = Enter(2, 0, "4", "6", "AG-400");
		// The second tab is pass 2; its recovery, temperature difference and first grid row
		// (vessels, elements, model) are typed in directly.
		Find<TabControl>(form, "tabPasses").SelectedIndex = 1;
		Find<TextBox>(form, "txtRecovery").Text = "85";
		Find<TextBox>(form, "txtTempDiff").Text = "5";
		DataGridView grid = Find<DataGridView>(form, "dgvStages");
		grid.Rows[0].Cells[1].Value = "2";
		grid.Rows[0].Cells[2].Value = "6";
		grid.Rows[0].Cells[3].Value = "AL-400";
		Find<Button>(form, "btnOK").PerformClick();
		form.Close();

		Assert.Equal(85f, WinflowsData.FlowSpecification.Rows[0]["Recovery2"]);
		// With 5 entered as the difference, the second pass temperature reads 30, and stream 14 is
		// expected to carry the same 30 once calculated.
		Assert.Equal(30f, Globals.RO2Temp);
		Designs.Calculate(Calculation.CalculateTwoPass);
		Assert.Equal(30f, WinflowsData.streams[14].Temperature, 3);
		Assert.InRange(StreamsHelper.GetStreamFlow(33) * 3600f, 19.9f, 20.1f);
	}

	[Fact]
	public void RecoveryOutOfRangeKeepsTheDialogOpen()
	{
		NewProject();
		ROElementData form = Enter(1, 0, "4", "6", "AG-400");
		// A recovery of 120 is out of range: OK raises one Range Validation box, the result stays
		// None and no ROData row is written.
		Find<TextBox>(form, "txtRecovery").Text = "120";
		List<string> shown = CloseMessageBoxes();
		Find<Button>(form, "btnOK").PerformClick();
		form.Close();

		Assert.Equal(new[] { "Range Validation" }, shown);
		Assert.Equal(DialogResult.None, form.DialogResult);
		Assert.Equal(0, WinflowsData.ROData.Rows.Count);
	}

	[Fact]
	public void FewerStagesDropTheStageRowsAbove()
	{
		NewProject();
		ROElementData form = Enter(1, 0, "4", "6", "AG-400", "2", "6", "AG-400");
		Find<Button>(form, "btnOK").PerformClick();
		form.Close();
		// Reopening pass 1 with only one stage must leave a single Pass = 1 row; the second-stage
		// row from the first entry is removed.
		form = Enter(1, 0, "4", "6", "AG-400");
		Find<Button>(form, "btnOK").PerformClick();
		form.Close();

		Assert.Single(WinflowsData.ROElementData.Select("Pass = 1"));
	}
}
