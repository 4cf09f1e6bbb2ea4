/*
 * Runs DAL against the program's database. The tests cover ion labels and the column types of the
 * multiple-feed table, filtering of obsolete elements by Globals.ShowObsoleteElements, project
 * numbering through add and delete, and saving a water analysis. The tests write to the shared
 * database, so a deleted project's number must come back as the next one.
 */
using System.Collections;
using System.Data;
using System.Linq;
using AppUI;
using AppUI.Data;
using Xunit;

/// <summary>DAL's Access SQL (iif/isnull, text joined with +, CDBL, delete *, stored queries,
/// transactions) as the program runs it.</summary>
public class DalTests
{
	[Fact]
	public void IonLabelsJoinNameAndSymbol()
	{
		DataTable ions = new DAL().GetIonLibrary();
		Assert.Equal("Calcium (Ca)", ions.Rows[0]["Ion"]);
		// Row 9 is the cation total line rather than an ion, so its label has no symbol.
		Assert.Equal("Total Cations", ions.Rows[9]["Ion"]);
		DataTable feeds = new DAL().GetMultipleFeedComposition();
		Assert.Equal(typeof(double), feeds.Columns["mg/l_1"].DataType);
		// Comparing with 0.0 also proves the column is a double.
		Assert.Equal(0.0, feeds.Rows[0]["molal_Total"]);
	}

	[Fact]
	public void ObsoleteElementsAreLoadedOnlyWhenShown()
	{
		bool shown = Globals.ShowObsoleteElements;
		try
		{
			Globals.ShowObsoleteElements = false;
			DataTable current = new DAL().GetElements(0);
			Globals.ShowObsoleteElements = true;
			DataTable all = new DAL().GetElements(100);
			Assert.Equal(0, current.Rows[0]["nElementNumber"]);
			Assert.Empty(current.Select("strModel = 'AG-380'"));
			Assert.Single(all.Select("strModel = 'AG-380'"));
		}
		finally
		{
			// The flag is static and read by GetElements, so it is restored for the tests that
			// follow.
			Globals.ShowObsoleteElements = shown;
		}
	}

	[Fact]
	public void ProjectsAreNumberedOnFromTheLastAndDeleted()
	{
		DAL dal = new DAL();
		int number = dal.GetNewProjectNum();
		dal.AddProjectInfo(new ArrayList { number, "Plant", "Spain", "", "", "", "" }, new ArrayList { "notes.txt" });
		// The next number follows the highest one in use.
		Assert.Equal(number + 1, dal.GetNewProjectNum());
		Assert.Equal("notes.txt", dal.GetAttachment(number).Tables[0].Rows[0]["Attachment"]);
		Assert.DoesNotContain(dal.DeleteProject(number).Rows.Cast<DataRow>(), row => (int)row["ProjectNo"] == number);
		// With the project gone, its number is handed out again.
		Assert.Equal(number, dal.GetNewProjectNum());
	}

	[Fact]
	public void AWaterAnalysisIsSavedInItsTransaction()
	{
		DAL dal = new DAL();
		DataTable ions = dal.FillIonComposition(true, 0, Designs.BrackishWater);
		// Twelve analysis values in DAL's order; the second is stored as the TDS read back below.
		var water = new ArrayList { 250, 1744, 7.5, 25, 0, 3, 0.9, 0, 75, 0, 0, 0 };
		Assert.True(dal.AddUpdateWAInfo(4711, true, water, ions, Designs.BrackishWater));
		DataTable saved = dal.FillWaterAnalysisData(4711);
		Assert.Equal(1744.0, System.Convert.ToDouble(saved.Rows[0]["tds"]));
		// All 23 ions of the profile are saved under analysis 4711.
		Assert.Equal(23, dal.FillIonComposition(false, 4711, 0).Rows.Count);
	}
}
