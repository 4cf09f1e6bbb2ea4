/*
 * Sweeps the recovery step-up graph from 60 to 80 % in steps of 10 and checks the ZedGraph curves.
 * The first curve holds the recoveries as X. The second holds the product TDS, which must rise at
 * each step and end at the value the streams hold. Afterwards the stored Recovery1 must still be
 * the 75 set before.
 */
using System.Linq;
using System.Windows.Forms;
using AppUI;
using AppUI.Data;
using Xunit;
using ZedGraph;

public class StepupFunctionTests
{
	[Fact]
	public void GraphsOnePointPerRecoveryStep()
	{
		Designs.New();
		Designs.Feed(Designs.BrackishWater);
		Designs.Flows(50f, 75f);
		Designs.Array(1, "AG-400", 6, 6, 3, 6);

		using (StepupFunction form = new StepupFunction())
		{
			form.Show();
			((NumericUpDown)form.Controls["txtFrom"]).Value = 60;
			((NumericUpDown)form.Controls["txtTo"]).Value = 80;
			((NumericUpDown)form.Controls["txtStep"]).Value = 10;
			((Button)form.Controls["btnCalculate"]).PerformClick();

			CurveList curves = ((ZedGraphControl)form.Controls["zgcGraph"]).GraphPane.CurveList;
			// From 60 to 80 by 10 gives three points, 60, 70 and 80, so both ends are included.
			Assert.Equal(new double[] { 60, 70, 80 }, Enumerable.Range(0, 3).Select(i => curves[0].Points[i].X));
			Assert.Equal(3, curves[1].Points.Count);
			// More recovery concentrates the feed, so the product gets saltier at each step.
			Assert.True(curves[1].Points[0].Y < curves[1].Points[1].Y && curves[1].Points[1].Y < curves[1].Points[2].Y);
			// The last step is the one the streams hold.
			Assert.Equal(StreamsHelper.GetStreamTDS(33), curves[1].Points[2].Y, 3);
		}
		// The sweep leaves the design's recovery as Flows set it, 75.
		Assert.Equal(75f, AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recovery1"]));
	}
}
