/*
 * Checks the stream-mixing dialog. With a split flow on pass 1, choosing the product and the
 * first-pass split permeate records streams 50 and 33, and the calculated mix, stream 55, carries
 * their combined flow. With no split flow, the split-permeate box is disabled and a stored 50 is
 * not shown as checked.
 */
using System.Windows.Forms;
using AppUI;
using AppUI.Data;
using Xunit;

public class MixStreamsTests
{
	[Fact]
	public void TheMixedProductFlowIsTheSumOfItsParts()
	{
		Designs.New();
		Designs.Feed(Designs.BrackishWater);
		Designs.Flows(50f, 75f);
		Designs.Array(1, "AG-400", 6, 6);
		WinflowsData.ROData.Rows.Find(1)["SplitFlow"] = 10f / 3600f;

		MixStreams form = Dialogs.Open(new MixStreams());
		// This design has a single pass, so the box for the second pass stays disabled.
		Assert.False(Dialogs.Find<CheckBox>(form, "chkSecond").Enabled);
		Dialogs.Find<CheckBox>(form, "chkProduct").Checked = true;
		Dialogs.Find<CheckBox>(form, "chkFirst").Checked = true;
		Assert.Equal(DialogResult.OK, Dialogs.Ok(form));
		// 50 comes before 33, although the product box was checked first.
		Assert.Equal(new object[] { 50, 33 }, Globals.streams.ToArray());
		Assert.Equal(new object[] { 50, 33 }, new object[] { WinflowsData.MixStreams.Rows[0][0], WinflowsData.MixStreams.Rows[1][0] });

		Designs.Calculate(Calculation.CalculateSingleStage);
		float first = StreamsHelper.GetStreamFlow(50), product = StreamsHelper.GetStreamFlow(33);
		// The split stream carries the 10 m3/h set above: the per-second flow × 3600, within 0.1.
		Assert.InRange(first * 3600f, 9.9f, 10.1f);
		// The mix must be within 0.1 % of the sum of its two parts.
		Assert.InRange(StreamsHelper.GetStreamFlow(55), (first + product) * 0.999f, (first + product) * 1.001f);
	}

	[Fact]
	public void ASplitPermeateIsOfferedOnlyWithASplitFlow()
	{
		Designs.New();
		Designs.Array(1, "AG-400", 6, 6);
		WinflowsData.MixStreams.Rows.Add(50);
		MixStreams form = Dialogs.Open(new MixStreams());
		Assert.False(Dialogs.Find<CheckBox>(form, "chkFirst").Enabled);
		Assert.False(Dialogs.Find<CheckBox>(form, "chkFirst").Checked);
		form.Close();
	}
}
