using System.Collections.Generic;
using System.Windows.Forms;
using AppUI;
using AppUI.Data;
using Xunit;

public class FlowSheetConfigurationTests
{
	static FlowSheetConfiguration Open()
	{
		FlowSheetConfiguration form = new FlowSheetConfiguration(0, true, true);
		form.Show();
		return form;
	}

	[Fact]
	public void ChosenLayoutSurvivesTheFlowsheetLoad()
	{
		Designs.New();
		FlowSheetConfiguration form = Open();
		Dialogs.Find<RadioButton>(form, "radTwoPass").Checked = true;
		Dialogs.Find<CheckBox>(form, "chkFeedStripper").Checked = true;
		Dialogs.Find<CheckBox>(form, "chkCF").Checked = false;
		Dialogs.Find<Button>(form, "btnOK").PerformClick();
		form.Close();

		Assert.Equal(1, WinflowsData.FlowSheet.Rows[0]["ID"]);
		Assert.NotNull(WinflowsData.Stripping.Rows.Find(1));
		// What the flowsheet does when it loads.
		FlowsheetData.ResetFlowSheet();
		FlowsheetData.SetFlowSheet();
		Assert.True(FlowsheetData.isTwoPass && FlowsheetData.isFeedStripper && FlowsheetData.isInterPump);
		Assert.False(FlowsheetData.isSingleStage || FlowsheetData.isCF);
	}

	[Fact]
	public void SinglePassHasNoInterPassUnits()
	{
		Designs.New();
		FlowSheetConfiguration form = Open();
		Dialogs.Find<RadioButton>(form, "radThreePass").Checked = true;
		Dialogs.Find<CheckBox>(form, "chkInterStripper").Checked = true;
		Dialogs.Find<RadioButton>(form, "radSinglePass").Checked = true;
		Dialogs.Find<Button>(form, "btnOK").PerformClick();
		form.Close();

		Assert.False(FlowsheetData.isInterStripper || FlowsheetData.isInterPump || FlowsheetData.isPreProductPump);
	}

	[Fact]
	public void TurbochargerNeedsTheArrayFirst()
	{
		Designs.New();
		FlowSheetConfiguration form = Open();
		Dialogs.Find<RadioButton>(form, "radTurbo").Checked = true;
		List<string> shown = Dialogs.CloseMessageBoxes();
		Dialogs.Find<Button>(form, "btnOK").PerformClick();
		form.Close();

		Assert.Equal(new[] { "Winflows" }, shown);
		Assert.Equal(DialogResult.None, form.DialogResult);
		Assert.Equal(0, WinflowsData.FlowSheet.Rows.Count);
	}
}
