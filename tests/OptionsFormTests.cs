/*
 * Checks the options dialog. Choosing °F changes the feed temperature's shown value and saves the
 * unit in the executable's appSettings, and going back to °C restores both. An empty recycle
 * tolerance is refused with one message, and the old value is kept.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Windows.Forms;
using AppUI;
using AppUI.Data;
using Xunit;

public class OptionsFormTests
{
	static void ChooseTemperatureUnit(short unit)
	{
		OptionsForm form = new OptionsForm(1);
		form.Show();
		Dialogs.Find<ComboBox>(form, "cmbTemperature").SelectedValue = (int)unit;
		Dialogs.Find<Button>(form, "btnOK").PerformClick();
		form.Close();
	}

	[Fact]
	public void ATemperatureUnitTakesEffectAndIsSaved()
	{
		Designs.New();
		Designs.Feed(Designs.BrackishWater);
		ChooseTemperatureUnit(UnitHelper.UNIT_DEGF);
		// Read between the two choices, so it holds the saved °F setting, "1".
		string saved = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings["Temperature"].Value;
		float feedTemp = Globals.FeedTemp;
		ChooseTemperatureUnit(UnitHelper.UNIT_DEGC);

		Assert.Equal("1", saved);
		// The 25 °C feed shows as 77 °F: 25 × 9/5 + 32 = 77.
		Assert.Equal(77f, feedTemp, 3);
		Assert.Equal(25f, Globals.FeedTemp, 3);
		Assert.Equal(UnitHelper.UNIT_DEGC, UnitHelper.TempUnit);
		// The project's own unit row follows the choice as well.
		Assert.Equal(UnitHelper.UNIT_DEGC, System.Convert.ToInt16(WinflowsData.ProjectUnits.Rows[0]["TempUnit"]));
	}

	[Fact]
	public void AnEmptyToleranceIsRefused()
	{
		float tolerance = Globals.RecycleTolerance;
		OptionsForm form = new OptionsForm(6);
		form.Show();
		Dialogs.Find<TextBox>(form, "txtRecycleTolerance").Text = "";
		List<string> shown = Dialogs.CloseMessageBoxes();
		Dialogs.Find<Button>(form, "btnOK").PerformClick();
		form.Close();

		Assert.Equal(new[] { "Winflows" }, shown);
		Assert.Equal(DialogResult.None, form.DialogResult);
		// An unchanged tolerance shows that the refused entry was never applied.
		Assert.Equal(tolerance, Globals.RecycleTolerance);
	}
}
