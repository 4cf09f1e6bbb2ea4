/*
 * Checks the cartridge filter dialog on a calculated brackish design that has a filter in its
 * flowsheet. The count of cartridges comes from the filter inlet flow, the chosen cartridge and
 * the flow per TIE. The text saved on OK must survive a recalculation. Halving the flow per TIE,
 * entered as a user would, must roughly double the count.
 */
using System;
using System.Windows.Forms;
using AppUI;
using AppUI.Data;
using Xunit;

public class CFFormTests
{
	static void CalculatedDesignWithFilter()
	{
		Designs.New();
		Designs.Feed(Designs.BrackishWater);
		Designs.Flows(50f, 75f);
		Designs.Array(1, "AG-400", 6, 6);
		// Without this flag the calculation has no filter to size, and IsCFOk would not be
		// checked.
		FlowsheetData.isCF = true;
		Designs.Calculate(Calculation.CalculateSingleStage);
		Assert.True(Globals.IsCFOk);
	}

	[Fact]
	public void TheCartridgeFilterIsSizedFromTheFilterInletFlow()
	{
		CalculatedDesignWithFilter();

		CFForm form = Dialogs.Open(new CFForm());
		Dialogs.Find<ComboBox>(form, "cmbFilter").SelectedValue = 2;
		Assert.Equal("4.00", Dialogs.Find<TextBox>(form, "txtFlowPerTIE").Text);
		Assert.Equal(DialogResult.OK, Dialogs.Ok(form));

		// 5 micron 40 inch: 4 TIE per cartridge at 4 gpm per TIE, on the feed flow of stream 2.
		double feedGpm = UnitHelper.ToExtFlow(StreamsHelper.GetStreamFlow(2), 5);
		// The count is rounded up. For example, 300 gpm gives 300 / 4 / 4 = 18.75, so 19
		// cartridges.
		string filters = Math.Ceiling(Math.Round(feedGpm, 2) / 4 / 4) + " 5 micron 40 inch Filter Cartridges at 4 gpm Flow per TIE.";
		Assert.Equal(2, Convert.ToInt32(WinflowsData.CF.Rows[0]["CFID"]));
		Assert.Equal(filters, WinflowsData.CF.Rows[0][1]);
		Assert.Equal("4", WinflowsData.CF.Rows[0]["FlowPerT"]);

		// Recalculating must keep the row the dialog wrote rather than rebuild it.
		Designs.Calculate(Calculation.CalculateSingleStage);
		Assert.Equal(filters, WinflowsData.CF.Rows[0][1]);
	}

	[Fact]
	public void HalfTheFlowPerTIEDoublesTheFilters()
	{
		CalculatedDesignWithFilter();
		CFForm form = Dialogs.Open(new CFForm());
		Dialogs.Find<ComboBox>(form, "cmbFilter").SelectedValue = 2;
		int filters = int.Parse(Dialogs.Find<TextBox>(form, "txtNumFilter").Text);
		TextBox flowPerTIE = Dialogs.Find<TextBox>(form, "txtFlowPerTIE");
		// Focus enters the box and then moves away, so the form takes the edit as it would from a
		// user tabbing out.
		flowPerTIE.Focus();
		flowPerTIE.Text = "2";
		Dialogs.Find<ComboBox>(form, "cmbFilter").Focus();
		// The count is a ceiling, so halving the flow gives 2n or 2n − 1. For example, 18.34
		// rounds up to 19, while 36.68 rounds up to 37.
		Assert.InRange(int.Parse(Dialogs.Find<TextBox>(form, "txtNumFilter").Text), 2 * filters - 1, 2 * filters);
		Dialogs.Ok(form);
		Assert.Equal("2", WinflowsData.CF.Rows[0]["FlowPerT"]);
	}
}
