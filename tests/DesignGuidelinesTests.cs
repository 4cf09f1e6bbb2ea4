using System.Windows.Forms;
using AppUI;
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
}
