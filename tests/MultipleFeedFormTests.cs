using System.Windows.Forms;
using AppUI;
using AppUI.Data;
using Xunit;
using static Dialogs;

public class MultipleFeedFormTests
{
	/// <summary>The water analysis' Multiple Feed button: three profiles and their shares of the feed, Done.</summary>
	static void Blend(WaterAnalysisForm analysis, params string[] profilesAndPercentages)
	{
		MDIParentFormTests.Use<MultipleFeedForm>(Find<Button>(analysis, "btnMultipleFeed").PerformClick, blend =>
		{
			for (int i = 1; i <= 3; i++)
			{
				Find<ComboBox>(blend, "cmbMultiProfile" + i).Text = profilesAndPercentages[2 * i - 2];
				Find<TextBox>(blend, "txtFeed" + i).Select();
				Find<TextBox>(blend, "txtFeed" + i).Text = profilesAndPercentages[2 * i - 1];
			}
			Find<Button>(blend, "btnDone").Select();
			Find<Button>(blend, "btnDone").PerformClick();
		});
	}

	[Fact]
	public void TheBlendOfThreeProfilesBecomesTheFeed()
	{
		WaterAnalysisFormTests.NewProject();
		using (WaterAnalysisForm analysis = Open(new WaterAnalysisForm(0, true, false)))
		{
			Blend(analysis, "Sea Water", "30", "Well Water", "60", "Brackish Water", "10");
			Find<Button>(analysis, "btnOK").PerformClick();
			Assert.Equal(DialogResult.OK, analysis.DialogResult);
		}
		// Each ion is the flow-weighted sum of its sources: calcium 0.3 x 412 + 0.6 x 95 + 0.1 x 120.
		Assert.Equal(192.6, (double)WinflowsData.WAComposition.Select("IonID = 1")[0]["mg/l"], 1);
		// The TDS, of the analysis and of stream 0, lies between the sources' (about 35 000, 750 and
		// 2 650 mg/l), near their flow-weighted sum, about 11 000 mg/l.
		Assert.InRange((float)WinflowsData.WaterAnalysis.Rows[0]["TDS"], 10000f, 12500f);
		Assert.InRange(Designs.Tds(0), 10000, 12500);
	}
}
