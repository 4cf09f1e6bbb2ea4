/*
 * Checks where the EDI placement dialog puts its unit. With no split flow on pass 1 the first-pass
 * option is disabled and OK stores the final product, stream 32; with a split flow, choosing that
 * option leaves stream 46 as the only row.
 */
using System.Windows.Forms;
using AppUI;
using AppUI.Data;
using Xunit;

public class EDILocatorTests
{
	[Fact]
	public void TheFirstPassSplitPermeateIsChosenOnlyWithASplitFlow()
	{
		Designs.New();
		Designs.Array(1, "AG-400", 6, 6);
		EDILocator form = Dialogs.Open(new EDILocator());
		Assert.False(Dialogs.Find<RadioButton>(form, "optFirst").Enabled);
		Assert.True(Dialogs.Find<RadioButton>(form, "optFinal").Checked);
		Assert.Equal(DialogResult.OK, Dialogs.Ok(form));
		Assert.Equal(32, WinflowsData.EDILocator.Rows[0][0]);

		// A split flow of 10 m3/h, written per second as 10/3600; the dialog is reopened after
		// this so that it reads the value.
		WinflowsData.ROData.Rows.Find(1)["SplitFlow"] = 10f / 3600f;
		form = Dialogs.Open(new EDILocator());
		Dialogs.Find<RadioButton>(form, "optFirst").Checked = true;
		Dialogs.Ok(form);
		Assert.Equal(1, WinflowsData.EDILocator.Rows.Count);
		Assert.Equal(46, WinflowsData.EDILocator.Rows[0][0]);
	}

}
