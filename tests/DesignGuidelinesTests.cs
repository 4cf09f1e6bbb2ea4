using System.Windows.Forms;
using AppUI;
using AppUI.Data;
using Xunit;

public class DesignGuidelinesTests
{
	[Fact]
	public void EveryRowKeepsOneCellPerColumn()
	{
		DesignGuidelines form = new DesignGuidelines();
		form.Show();
		DataGridView grid = Dialogs.Find<DataGridView>(form, "dataGridView1");
		// Row 3 is the average flux, whose unit cell became a unit picker.
		int columns = grid.ColumnCount, cells = grid.Rows[3].Cells.Count;
		object flux = grid.Rows[3].Cells[3].FormattedValue;
		form.Close();

		Assert.Equal(columns, cells);
		Assert.Equal("24", flux);
	}

	[Fact]
	public void FluxInMetresPerSecondShowsItsValuesAndMissingFlowsStayBlank()
	{
		short unit = UnitHelper.FluxUnit;
		UnitHelper.FluxUnit = UnitHelper.UNIT_MPS;
		DesignGuidelines form = new DesignGuidelines();
		form.Show();
		DataGridView grid = Dialogs.Find<DataGridView>(form, "dataGridView1");
		// 24 gfd, 18-24 gfd, and the 16" elements' feed flow, which the last water sources lack.
		object[] shown = { grid.Rows[3].Cells[3].FormattedValue, grid.Rows[4].Cells[3].FormattedValue, grid.Rows[10].Cells[13].FormattedValue };
		form.Close();
		UnitHelper.FluxUnit = unit;

		Assert.Equal(new object[] { "1.13e-05", "0.0000085-0.0000113", "" }, shown);
	}
}
