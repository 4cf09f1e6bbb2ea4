using System;
using System.Data;
using System.Windows.Forms;
using AppUI;
using AppUI.Data;
using Xunit;
using static Dialogs;

public class WaterAnalysisFormTests
{

	/// <summary>A new project as the flowsheet opens it: no feed yet and 63 empty streams.</summary>
	internal static void NewProject()
	{
		WinflowsData.WinflowsDataBase.Clear();
		FlowsheetData.ResetFlowSheet();
		WinflowsData.streams = new AppUI.Data.StreamType[63];
		for (int i = 0; i < 63; i++)
			WinflowsData.streams[i] = new AppUI.Data.StreamType(34);
	}

	/// <summary>The flowsheet's Feed Water Analysis button: a water profile, a feed source, OK.</summary>
	internal static DialogResult AcceptProfile(string profile, int feedSource)
	{
		using (WaterAnalysisForm form = new WaterAnalysisForm(0, false, false))
		{
			form.Show();
			Find<ComboBox>(form, "cmbIonLibrary").Text = profile;
			Find<ComboBox>(form, "cmbFeedSource").SelectedValue = feedSource;
			Find<Button>(form, "btnOK").PerformClick();
			return form.DialogResult;
		}
	}

	[Fact]
	public void OkMakesTheAnalysisTheProjectsFeed()
	{
		NewProject();
		Assert.Equal(DialogResult.OK, AcceptProfile("Sea Water", 7));

		DataRow analysis = WinflowsData.WaterAnalysis.Rows[0];
		Assert.Equal(7, analysis["FeedSource"]);
		Assert.InRange((float)analysis["TDS"], 34000f, 36000f);
		Assert.Equal(23, WinflowsData.WAComposition.Rows.Count);
		Assert.True(FlowsheetData.isFeedOK);
		Assert.Equal(7, FlowsheetData.FeedSource);
		Assert.Equal(25f, Globals.FeedTemp);
		// Stream 0 holds the speciated feed (sodium is species 4), and stream 1's rows hold the
		// same, so the flowsheet rebuilds stream 0 when the project is opened again.
		Assert.InRange(WinflowsData.streams[0].Ions[3], 0.4, 0.5);
		for (int ion = 1; ion <= 34; ion++)
			Assert.Equal(WinflowsData.streams[0].Ions[ion - 1], WinflowsData.WinflowsDataBase.StreamsComposition.FindByStreamIDIonID(1, ion).molal);
		Assert.Equal(7f, (float)WinflowsData.WinflowsDataBase.Streams.FindByStreamID(1)["PH"]);
	}

	[Fact]
	public void BrackishAndSeaWaterBalanceToDifferentAnalyses()
	{
		NewProject();
		using (WaterAnalysisForm form = new WaterAnalysisForm(0, true, false))
		{
			// A new feed starts from the default profile, Brackish Water.
			form.Show();
			float brackishTds = float.Parse(Find<TextBox>(form, "lblTDS").Text);
			string brackishLsi = Find<Label>(form, "lblLSI").Text;
			Assert.True(Find<Button>(form, "btnOK").Enabled);

			Find<ComboBox>(form, "cmbIonLibrary").Text = "Sea Water";
			Assert.True(Find<Button>(form, "btnOK").Enabled);
			Assert.InRange(float.Parse(Find<TextBox>(form, "lblTDS").Text), 10 * brackishTds, 20 * brackishTds);
			Assert.NotEqual(brackishLsi, Find<Label>(form, "lblLSI").Text);
			Assert.InRange(float.Parse(Find<Label>(form, "lblOsmoticPressure").Text), 300f, 450f);
		}
	}

	[Fact]
	public void BalancingMakesUpTheChargeAndRefusesAnEmptyAnalysis()
	{
		NewProject();
		using (WaterAnalysisForm form = new WaterAnalysisForm(0, true, false))
		{
			form.Show();
			DataGridView grid = Find<DataGridView>(form, "dgrdWaterWork");
			DataTable analysis = (DataTable)grid.DataSource;
			double chloride = (double)analysis.Select("IonID = 12")[0]["mg/l"];

			// 500 mg/l more calcium is 24.95 meq/l; the balance adds as much chloride, 884.6 mg/l.
			grid.CurrentCell = grid[5, 0];
			grid.BeginEdit(true);
			grid.EditingControl.Text = "620";
			grid.EndEdit();
			Assert.InRange((double)analysis.Select("IonID = 12")[0]["mg/l"] - chloride, 880, 890);
			Assert.InRange((double)analysis.Select("IonID = 10")[0]["meq/l"] - (double)analysis.Select("IonID = 23")[0]["meq/l"], -0.01, 0.01);
			Assert.True(Find<Button>(form, "btnOK").Enabled);

			Find<ComboBox>(form, "cmbIonLibrary").Text = "User Defined";
			Assert.Equal("0.00", Find<TextBox>(form, "lblTDS").Text);
			Assert.False(Find<Button>(form, "btnOK").Enabled);
		}
	}

	[Fact]
	public void ASavedWaterProfileIsChosenAgain()
	{
		NewProject();
		DAL dal = new DAL();
		double tds, conductivity, lsi;
		using (WaterAnalysisForm form = new WaterAnalysisForm(0, true, false))
		{
			form.Show();
			Find<ComboBox>(form, "cmbIonLibrary").Text = "Sea Water";
			tds = double.Parse(Find<TextBox>(form, "lblTDS").Text);
			conductivity = double.Parse(Find<Label>(form, "lblConductivity").Text);
			lsi = double.Parse(Find<Label>(form, "lblLSI").Text);
			// What Save Profile stores under a new name.
			Assert.True(dal.SaveCustomLibrary((DataTable)Find<DataGridView>(form, "dgrdWaterWork").DataSource, "Test Profile", true, 5));
		}
		try
		{
			using (WaterAnalysisForm form = new WaterAnalysisForm(0, true, false))
			{
				form.Show();
				Find<ComboBox>(form, "cmbIonLibrary").Text = "Test Profile";
				// The analysis is speciated again from its saved carbonates: the same within 0.01 %.
				Assert.Equal(tds, double.Parse(Find<TextBox>(form, "lblTDS").Text), tds * 1e-4);
				Assert.Equal(conductivity, double.Parse(Find<Label>(form, "lblConductivity").Text), conductivity * 1e-4);
				Assert.Equal(lsi, double.Parse(Find<Label>(form, "lblLSI").Text), 0.02);
			}
		}
		finally
		{
			Assert.True(dal.DeleteCustomLibrary("Test Profile"));
		}
		Assert.Empty(dal.FillIonLibraryCombo(1).Select("Name = 'Test Profile'"));
	}
}
