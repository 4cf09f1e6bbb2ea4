/*
 * Checks the flowsheet configuration dialog, both opened from the main window and opened on its
 * own. Open shows the dialog in wizard form. Configure clicks the flowsheet's Input menu item, and
 * Use fills in and confirms the dialog once it becomes visible. Shown requires a unit's button to
 * be visible and its toolbar button checked. After a layout is chosen, the flags are rebuilt from
 * the saved FlowSheet row with ResetFlowSheet and then SetFlowSheet, so a layout kept only in
 * memory fails the check.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AppUI;
using AppUI.Data;
using Xunit;
using static MDIParentFormTests;

public class FlowSheetConfigurationTests
{
	static FlowSheetConfiguration Open()
	{
		FlowSheetConfiguration form = new FlowSheetConfiguration(0, true, true);
		form.Show();
		return form;
	}

	/// <summary>The dialog opened from the flowsheet's Input menu, filled in and closed with OK.</summary>
	static void Configure(FlowSheetForm flowsheet, Action<FlowSheetConfiguration> fill)
	{
		// The menu command does not return while its dialog is open, so the fill runs from Use's
		// Application.Idle handler inside that call.
		Use<FlowSheetConfiguration>(Field<ToolStripMenuItem>(flowsheet, "flowsheetToolStripMenuItem2").PerformClick, form =>
		{
			fill(form);
			Dialogs.Find<Button>(form, "btnOK").PerformClick();
		});
	}

	static bool Shown(FlowSheetForm flowsheet, string unit, string button) =>
		Field<Button>(flowsheet, unit).Visible && Field<ToolStripButton>(flowsheet, button).Checked;

	[Fact]
	public void ChosenLayoutShowsOnTheFlowsheetAndSurvivesItsLoad()
	{
		MDIParentForm main = Start();
		FlowSheetForm flowsheet = Flowsheet(main);
		Configure(flowsheet, form =>
		{
			Dialogs.Find<RadioButton>(form, "radTwoPass").Checked = true;
			Dialogs.Find<CheckBox>(form, "chkFeedStripper").Checked = true;
			Dialogs.Find<CheckBox>(form, "chkCF").Checked = false;
		});
		// Two passes with a feed stripper show the stripper and the second RO unit; with CF
		// unchecked, its button is hidden and its toolbar button unchecked.
		Assert.True(Shown(flowsheet, "btnFeedStripper", "feedStripperToolStripButton") && Field<Button>(flowsheet, "btnRO2").Visible);
		Assert.False(Field<Button>(flowsheet, "btnCF").Visible || Field<ToolStripButton>(flowsheet, "CFTSButton").Checked);

		// The saved layout row has ID 1, and the feed stripper gets a Stripping row keyed 1.
		Assert.Equal(1, WinflowsData.FlowSheet.Rows[0]["ID"]);
		Assert.NotNull(WinflowsData.Stripping.Rows.Find(1));
		// What the flowsheet does when it loads.
		FlowsheetData.ResetFlowSheet();
		FlowsheetData.SetFlowSheet();
		// isInterPump comes on with two passes even though the dialog never set it directly.
		Assert.True(FlowsheetData.isTwoPass && FlowsheetData.isFeedStripper && FlowsheetData.isInterPump);
		Assert.False(FlowsheetData.isSingleStage || FlowsheetData.isCF);

		Configure(flowsheet, form =>
		{
			Dialogs.Find<RadioButton>(form, "radThreePass").Checked = true;
			Dialogs.Find<CheckBox>(form, "chkFeedStripper").Checked = false;
			Dialogs.Find<CheckBox>(form, "chkInterStripper").Checked = true;
			Dialogs.Find<CheckBox>(form, "chkPreProductStripper").Checked = true;
			Dialogs.Find<CheckBox>(form, "chkProductStripper").Checked = true;
			Dialogs.Find<CheckBox>(form, "chkCF").Checked = true;
		});
		// Unchecking the feed stripper hides it again, so the flowsheet follows removals as well
		// as additions.
		Assert.False(Field<Button>(flowsheet, "btnFeedStripper").Visible || Field<ToolStripButton>(flowsheet, "feedStripperToolStripButton").Checked);
		Assert.True(Shown(flowsheet, "btnInterPassStripper", "interPassStripperTSButton") && Shown(flowsheet, "btnPreProductStripper", "preProductStripperToolStripButton")
			&& Shown(flowsheet, "btnProductStripper", "productStripperToolStripButton") && Shown(flowsheet, "btnCF", "CFTSButton"));
		Close(main);
	}

	[Fact]
	public void SinglePassHasNoInterPassUnits()
	{
		Designs.New();
		FlowSheetConfiguration form = Open();
		Dialogs.Find<RadioButton>(form, "radThreePass").Checked = true;
		Dialogs.Find<CheckBox>(form, "chkInterStripper").Checked = true;
		// Switching back to single pass after checking the inter-pass stripper must clear that
		// stripper and both inter-pass pumps.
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

		// A turbocharger chosen on a design with no array brings up one message, keeps the dialog
		// open and saves no layout row.
		Assert.Equal(new[] { "Winflows" }, shown);
		Assert.Equal(DialogResult.None, form.DialogResult);
		Assert.Equal(0, WinflowsData.FlowSheet.Rows.Count);
	}
}
