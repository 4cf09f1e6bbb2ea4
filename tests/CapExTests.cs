using System.IO;
using System.Windows.Forms;
using AppUI;
using AppUI.Data;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;
using static Dialogs;

public class CapExTests
{
	/// <summary>
	/// Enters the costs as a user would and calculates: 350 days a year, elements at $500 for 5
	/// years, housings at $1000 for 10 years, power at $0.10/kWh. Gives back the total equipment
	/// cost and the operating cost per m3.
	/// </summary>
	static string[] Enter(CapEx form)
	{
		Find<TextBox>(form, "txtAnnualOT").Text = "350";
		DataGridViewRow element = Find<DataGridView>(form, "dgrdMembrane").Rows[0];
		element.Cells[4].Value = 500f;
		element.Cells[5].Value = 1000f;
		element.Cells[6].Value = 5f;
		element.Cells[7].Value = 10f;
		Find<DataGridView>(form, "dgrdPump").Rows[0].Cells[3].Value = 0.1f;
		Find<Button>(form, "button2").PerformClick();
		return new[] { Find<TextBox>(form, "txtTotEquipCost").Text, Find<TextBox>(form, "txtTotCostPM3").Text };
	}

	/// <summary>A brackish design of this product flow and array, calculated.</summary>
	static void Design(float productM3h, int vessels1, int vessels2)
	{
		Designs.Feed(Designs.BrackishWater);
		Designs.Flows(productM3h, 75f);
		Designs.Array(1, "AG-400", vessels1, 6, vessels2, 6);
	}

	/// <summary>The design calculated in the main window, its costs entered in CAPEX/OPEX opened from the menu.</summary>
	static string[] Costs(float productM3h, int vessels1, int vessels2)
	{
		MDIParentForm main = MDIParentFormTests.Start();
		Design(productM3h, vessels1, vessels2);
		MDIParentFormTests.Calculate(MDIParentFormTests.Flowsheet(main));
		string[] costs = null;
		MDIParentFormTests.Use<CapEx>(MDIParentFormTests.Field<ToolStripMenuItem>(main, "capexOpexToolStripMenuItem").PerformClick, form =>
		{
			costs = Enter(form);
			form.Close();
		});
		MDIParentFormTests.Close(main);
		return costs;
	}

	[Fact]
	public void CostsGrowWithThePlantFlow()
	{
		string[] small = Costs(20f, 4, 2), large = Costs(80f, 16, 8);
		Assert.Equal((36 * 500 + 6 * 1000).ToString("0.00"), small[0]);
		Assert.Equal((144 * 500 + 24 * 1000).ToString("0.00"), large[0]);
		// The same flux through four times the elements; the larger pump is the more efficient.
		Assert.InRange(double.Parse(large[1]), 0.01, double.Parse(small[1]));
	}

	[Fact]
	public void InputsSavedWithTheDesignComeBackAndReachTheReport()
	{
		Designs.New();
		Design(20f, 4, 2);
		Designs.Calculate(Calculation.CalculateSingleStage);
		CapEx form = new CapEx();
		form.Show();
		Enter(form);
		form.Close();
		// Saved and opened again as the flowsheet does.
		string file = Path.GetTempFileName();
		WinflowsData.WinflowsDataBase.AcceptChanges();
		WinflowsData.WinflowsDataBase.WriteXml(file);
		WinflowsData.WinflowsDataBase.Clear();
		WinflowsData.WinflowsDataBase.ReadXml(file);
		File.Delete(file);

		form = new CapEx();
		form.Show();
		Assert.Equal("350.00", Find<TextBox>(form, "txtAnnualOT").Text);
		DataGridViewCellCollection element = Find<DataGridView>(form, "dgrdMembrane").Rows[0].Cells;
		Assert.Equal(new object[] { 500.0, 1000.0, 5.0, 10.0 }, new[] { element[4].Value, element[5].Value, element[6].Value, element[7].Value });
		Assert.Equal(0.1, (double)Find<DataGridView>(form, "dgrdPump").Rows[0].Cells[3].Value, 6);
		form.Close();

		ISheet costs = ExcelReportTests.Report().GetSheet("Capex-Opex");
		Assert.Equal("AG-400", costs.GetRow(12).GetCell(0).StringCellValue);
		Assert.Equal(500, costs.GetRow(12).GetCell(3).NumericCellValue);
		Assert.Equal(36 * 500 + 6 * 1000, costs.GetRow(33).GetCell(4).NumericCellValue);
		Assert.Equal("HP Pump", costs.GetRow(17).GetCell(6).StringCellValue);
		Assert.Equal(0.1, costs.GetRow(17).GetCell(9).NumericCellValue, 6);
	}

	[Fact]
	public void AZeroLifetimeAddsNoCostPerCubicMetre()
	{
		Designs.New();
		Design(20f, 4, 2);
		Designs.Calculate(Calculation.CalculateSingleStage);
		FlowsheetData.isFeedStripper = true;
		CapEx form = Open(new CapEx());
		Enter(form);
		DataGridViewRow element = Find<DataGridView>(form, "dgrdMembrane").Rows[0];
		element.Cells[6].Value = element.Cells[7].Value = 0f;
		// A stripper at $1000 whose life is left at 0.
		Find<TextBox>(form, "txtStripCost").Text = "1000";
		Find<Button>(form, "button2").PerformClick();
		string[] perCubicMetre = { Find<TextBox>(form, "txtMembTotalm3").Text, Find<TextBox>(form, "txtCostPM3").Text };
		form.Close();

		Assert.Equal(new[] { "0.00", "0.00" }, perCubicMetre);
	}
}
