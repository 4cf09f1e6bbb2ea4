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
		ERDLocator form = UnitOpDialogs.Open(new ERDLocator());
		Assert.True(UnitOpDialogs.Get<RadioButton>(form, "optWorkExchanger").Checked);
		UnitOpDialogs.Get<RadioButton>(form, "optPressureExchanger").Checked = true;
		Assert.Equal(DialogResult.OK, UnitOpDialogs.Ok(form));
		Assert.Equal(2, WinflowsData.ERDLocator.Rows[0][0]);

		WinflowsData.WorkExchanger.Rows.Add(1, 0, 1, 1, "Booster Pump Mode", "", 0);
		UnitOpDialogs.Ok(UnitOpDialogs.Open(new ERDLocator()));
		Assert.Equal(1, WinflowsData.WorkExchanger.Rows.Count);

		form = UnitOpDialogs.Open(new ERDLocator());
		UnitOpDialogs.Get<RadioButton>(form, "optWorkExchanger").Checked = true;
		UnitOpDialogs.Ok(form);
		Assert.Equal(1, WinflowsData.ERDLocator.Rows[0][0]);
		Assert.Equal(0, WinflowsData.WorkExchanger.Rows.Count);
	}
}
