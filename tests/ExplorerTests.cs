/*
 * Checks that the results explorer's tables agree with the calculated streams for a two-stage
 * brackish design. Show selects a tree node by its key and returns the table bound to the results
 * grid. Value reads a column from the first row whose first cell starts with the given name. What
 * each column means depends on the node.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using AppUI;
using AppUI.Data;
using Xunit;

public class ExplorerTests
{
	static DataTable Show(Explorer explorer, string node)
	{
		TreeView tree = (TreeView)explorer.Controls["trvResults"];
		// Nodes.Find searches every level by key, and [0] throws if no node has that key. The grid
		// is read only after the selection, so the selection is what loads it.
		tree.SelectedNode = tree.Nodes.Find(node, true)[0];
		return (DataTable)((DataGridView)explorer.Controls["dgrdResults"]).DataSource;
	}

	static double Value(DataTable table, string parameter, int column) =>
		Convert.ToDouble(table.Rows.Cast<DataRow>().First(r => r[0].ToString().StartsWith(parameter))[column]);

	[Fact]
	public void ShowsResultsThatMatchTheStreams()
	{
		Designs.New();
		Designs.Feed(Designs.BrackishWater);
		Designs.Flows(50f, 75f);
		// Two stages, 6 vessels and then 3, each of 6 elements, which makes the 54 elements used
		// for the flux below.
		Designs.Array(1, "AG-400", 6, 6, 3, 6);
		Designs.Calculate(Calculation.CalculateSingleStage);

		using (Explorer explorer = new Explorer())
		{
			explorer.Show();
			// The factor from one internal flow unit to the display unit, used to compare stream
			// flows with the table.
			double gpm = UnitHelper.ToExtFlow(1, UnitHelper.FlowUnit);
			DataTable system = Show(explorer, "System");
			Assert.Equal(StreamsHelper.GetStreamFlow(0) * gpm, Value(system, "Flow", 1), 0.05);
			// The system feed equals product plus concentrate.
			Assert.Equal(Value(system, "Flow", 1), Value(system, "Flow", 2) + Value(system, "Flow", 3), 0.05);

			DataTable pass = Show(explorer, "0");
			// The pass's water temperature: the feed's, with no rise for the first pass.
			Assert.Contains("Temperature: " + UnitHelper.ToExtTemp(25, UnitHelper.TempUnit).ToString("0.0") + " " + UnitHelper.GetUnitName(1, UnitHelper.TempUnit), Dialogs.Find<Label>(explorer, "lblSummary").Text);
			Assert.Equal(Value(system, "Flow", 1), Value(pass, "Feed Flow", 1), 0.05);
			// Stage 1's concentrate is stage 2's feed.
			Assert.Equal(Value(pass, "Concentrate Flow", 1), Value(pass, "Feed Flow", 2), 0.05);
			Assert.Equal(Value(system, "Flow", 3), Value(pass, "Concentrate Flow", 2), 0.05);
			Assert.Equal(Value(system, "Flow", 2), Value(pass, "Permeate Flow", 1) + Value(pass, "Permeate Flow", 2), 0.05);

			// Elements are per vessel: six of them times six vessels make the stage permeate.
			DataTable stage = Show(explorer, "0,0");
			Assert.Equal(Value(pass, "Permeate Flow", 1), Enumerable.Range(1, 6).Sum(m => Value(stage, "Permeate Flow", m)) * 6, 0.2);
		}
		// The average flux is the product over the membrane area of 54 elements.
		double area = 54 * Convert.ToDouble(DataHelper.GetElementData(RODataHelper.GetROStageElementID(RODataHelper.roData[0], 0), "Area"));
		Assert.Equal(UnitHelper.ToExtFlux(StreamsHelper.GetStreamFlow(33) / area, UnitHelper.FluxUnit), Convert.ToDouble(Globals.Pass1_Flux), 0.05);
		// SystemRecovery is stored as text formatted with P1, so a ratio of 0.75 gives 75.0 %
		// under the current culture's percent pattern.
		Assert.Equal((StreamsHelper.GetStreamFlow(33) / StreamsHelper.GetStreamFlow(0)).ToString("P1"), Globals.SystemRecovery);
	}
}
