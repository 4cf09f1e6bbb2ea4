/*
 * Runs whole RO calculations on brackish feeds and checks the mass balance. Product plus
 * concentrate must equal the feed, the product/feed ratio must match the set recovery, and salt
 * must leave in the concentrate. A feed with no ions must be refused before any calculation.
 */
using AppUI;
using AppUI.Data;
using Xunit;

public class CalculationTests
{
	[Fact]
	public void SingleStageBalancesFlowAndSalt()
	{
		Designs.New();
		Designs.Feed(Designs.BrackishWater);
		Designs.Flows(50f, 75f);
		Designs.Array(1, "AG-400", 6, 6);
		Designs.Calculate(Calculation.CalculateSingleStage);

		float feed = StreamsHelper.GetStreamFlow(0), product = StreamsHelper.GetStreamFlow(33), concentrate = StreamsHelper.GetStreamFlow(34);
		// Flows are stored per second (Flows divides by 3600), so multiplying by 3600 gives m³/h.
		// The range allows 50 ± 0.5%.
		Assert.InRange(product * 3600f, 49.75f, 50.25f);
		Assert.InRange(product + concentrate, feed * 0.9999f, feed * 1.0001f);
		Assert.InRange(product / feed, 0.745f, 0.755f);
		Assert.InRange(Designs.Tds(33), 1, Designs.Tds(0) / 10);
		// At 75% recovery most of the salt leaves in a quarter of the flow, about four times the
		// feed's TDS, so more than 3 times must hold.
		Assert.True(Designs.Tds(34) > 3 * Designs.Tds(0));
	}

	[Fact]
	public void TwoStageConcentratesTheFirstStagesReject()
	{
		Designs.New();
		FlowsheetData.isSingleStage = false;
		FlowsheetData.isTwoStage = FlowsheetData.isInterPump = true;
		Designs.Feed(Designs.BrackishWater);
		Designs.Flows(40f, 50f, 50f);
		Designs.Array(1, "AG-400", 4, 6);
		Designs.Array(2, "AG-400", 2, 6);
		Designs.Calculate(Calculation.CalculateTwoStage);

		float feed = StreamsHelper.GetStreamFlow(0), product = StreamsHelper.GetStreamFlow(33), concentrate = StreamsHelper.GetStreamFlow(34);
		Assert.InRange(product + concentrate, feed * 0.9999f, feed * 1.0001f);
		Assert.InRange(product / feed, 0.74f, 0.76f);
		// Salt must rise from the feed through the first stage's reject to the final concentrate.
		Assert.True(Designs.Tds(34) > Designs.Tds(15) && Designs.Tds(15) > Designs.Tds(0));
	}

	[Fact]
	public void AnEmptyWaterAnalysisIsRefused()
	{
		Designs.New();
		// Profile 0 holds no ions, so loading it as the feed must throw.
		var error = Assert.Throws<System.ApplicationException>(() => Designs.Feed(0));
		Assert.Equal("Please enter water composition", error.Message);
	}
}
