/*
 * Checks the flow-rates wizard step. An empty product flow and a zero product flow each bring up
 * one message and keep the form open; 200 is accepted, converted from the display unit to the
 * internal unit and written to FlowSpecification.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using AppUI;
using AppUI.Data;
using Xunit;

public class FlowRatesTests
{
	[Fact]
	public void TheWizardStepWritesTheFlowSpecification()
	{
		Designs.New();
		FlowRates form = new FlowRates(0, true, true);
		form.Show();
		Dialogs.Find<TextBox>(form, "textProduct").Text = "";
		// Called before the click; the list it returns gets one entry for each message box that
		// the click shows.
		List<string> emptied = Dialogs.CloseMessageBoxes();
		Dialogs.Find<Button>(form, "btnOK").PerformClick();
		Assert.Equal(new[] { "Winflows" }, emptied);
		Dialogs.Find<TextBox>(form, "textProduct").Text = "0";
		List<string> shown = Dialogs.CloseMessageBoxes();
		Dialogs.Find<Button>(form, "btnOK").PerformClick();
		Assert.Equal(new[] { "Winflows" }, shown);
		Dialogs.Find<TextBox>(form, "textProduct").Text = "200";
		Dialogs.Find<Button>(form, "btnOK").PerformClick();
		form.Close();

		Assert.Equal(DialogResult.OK, form.DialogResult);
		Assert.True(FlowsheetData.isFlowRatesOK);
		// The stored flow is compared in internal units to 5 decimal places.
		Assert.Equal(UnitHelper.ToIntFlow(200, UnitHelper.FlowUnit), (float)WinflowsData.FlowSpecification.Rows[0]["Product"], 5);
	}
}
