/*
 * After a single-stage calculation, opens the streams window and checks that its tree lists
 * streams 0, 6, 30, 33 and 34. Selecting 33 must fill the basic grid with that stream's flow, in
 * the external flow unit, and its TDS.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using AppUI;
using AppUI.Data;
using Xunit;

public class StreamsDataTests
{
	[Fact]
	public void ListsTheCalculatedStreams()
	{
		Designs.New();
		Designs.Feed(Designs.BrackishWater);
		Designs.Flows(50f, 75f);
		Designs.Array(1, "AG-400", 6, 6);
		Designs.Calculate(Calculation.CalculateSingleStage);

		using (StreamsData form = new StreamsData())
		{
			form.Show();
			TreeView tree = (TreeView)form.Controls["trvStream"];
			Assert.Equal(new[] { "0", "6", "30", "33", "34" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Name));

			tree.SelectedNode = tree.Nodes[0].Nodes["33"];
			DataTable basic = (DataTable)((DataGridView)form.Controls["dgrvBasic"]).DataSource;
			// Row 0 of the basic table is the flow and row 3 the TDS, each compared to one decimal
			// place.
			Assert.Equal(UnitHelper.ToExtFlow(StreamsHelper.GetStreamFlow(33), UnitHelper.FlowUnit), Convert.ToDouble(basic.Rows[0][1]), 1);
			Assert.Equal(StreamsHelper.GetStreamTDS(33), Convert.ToDouble(basic.Rows[3][1]), 1);
		}
	}
}
