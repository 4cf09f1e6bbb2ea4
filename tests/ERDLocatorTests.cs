/*
 * Checks that the energy-recovery chooser stores 1 for a work exchanger and 2 for a pressure
 * exchanger, and that it clears the WorkExchanger table only when the device type changes.
 */
using System.Windows.Forms;
using AppUI;
using AppUI.Data;
using Xunit;

public class ERDLocatorTests
{
	[Fact]
	public void ADeviceOfAnotherTypeDropsTheSettingsOfTheLast()
	{
		Designs.New();
		ERDLocator form = Dialogs.Open(new ERDLocator());
		Assert.True(Dialogs.Find<RadioButton>(form, "optWorkExchanger").Checked);
		Dialogs.Find<RadioButton>(form, "optPressureExchanger").Checked = true;
		Assert.Equal(DialogResult.OK, Dialogs.Ok(form));
		Assert.Equal(2, WinflowsData.ERDLocator.Rows[0][0]);

		// Confirming the same type again keeps this added row; switching back to the work
		// exchanger below empties the table.
		WinflowsData.WorkExchanger.Rows.Add(1, 0, 1, 1, "Booster Pump Mode", "", 0);
		Dialogs.Ok(Dialogs.Open(new ERDLocator()));
		Assert.Equal(1, WinflowsData.WorkExchanger.Rows.Count);

		form = Dialogs.Open(new ERDLocator());
		Dialogs.Find<RadioButton>(form, "optWorkExchanger").Checked = true;
		Dialogs.Ok(form);
		Assert.Equal(1, WinflowsData.ERDLocator.Rows[0][0]);
		Assert.Equal(0, WinflowsData.WorkExchanger.Rows.Count);
	}
}
