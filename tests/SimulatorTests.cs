/*
 * Runs the Simulator dialog modally on complete designs and checks the calculated streams. Run
 * hooks Application.Idle so that, while ShowDialog's loop waits, the first visible CalcErrors
 * window has its text read and is closed. This lets the modal call return, and the handler is
 * removed afterwards. One test checks a two-pass design for mass balance and recycle; the other
 * checks a recovery too high for its array.
 */
using System;
using System.Windows.Forms;
using AppUI;
using AppUI.Data;
using Xunit;

public class SimulatorTests
{
	/// <summary>Shows the dialog as its caller does; the errors window it opens is read and closed.</summary>
	internal static DialogResult Run(Form dialog, out string errors)
	{
		string text = null;
		// Idle fires repeatedly while the modal loop waits; text stays null if no error window
		// ever appears, which is why the caller tests errors ?? "".
		EventHandler idle = (s, e) =>
		{
			foreach (Form form in Application.OpenForms)
				if (form is CalcErrors && form.Visible)
				{
					text = form.Controls["txtErrors"].Text;
					form.Close();
					break;
				}
		};
		Application.Idle += idle;
		// The finally detaches the handler even if ShowDialog throws, so later tests don't inherit
		// it, and only then hands out what was read.
		try { return dialog.ShowDialog(); }
		finally { Application.Idle -= idle; errors = text; }
	}

	[Fact]
	public void CalculatesATwoPassDesign()
	{
		Designs.New();
		FlowsheetData.isSingleStage = false;
		FlowsheetData.isTwoPass = true;
		Designs.Feed(Designs.BrackishWater);
		Designs.Flows(50f, 75f, 85f);
		Designs.Array(1, "AG-400", 8, 6, 4, 6);
		Designs.Array(2, "AG-400", 4, 6, 2, 6);

		Assert.Equal(DialogResult.OK, Run(new Simulator(), out string errors));

		float feed = StreamsHelper.GetStreamFlow(0), product = StreamsHelper.GetStreamFlow(33), concentrate = StreamsHelper.GetStreamFlow(34);
		Assert.InRange(product * 3600f, 49.75f, 50.25f);
		// Product plus concentrate must equal the feed within 0.01 % either way.
		Assert.InRange(product + concentrate, feed * 0.9999f, feed * 1.0001f);
		// The second pass is fed by the first pass permeate and returns its concentrate to the first pass feed.
		Assert.InRange(StreamsHelper.GetStreamFlow(14), StreamsHelper.GetStreamFlow(9) * 0.9999f, StreamsHelper.GetStreamFlow(9) * 1.0001f);
		// Stream 6, the first pass feed, must equal the raw feed plus the returned stream 15.
		Assert.InRange(StreamsHelper.GetStreamFlow(6), (feed + StreamsHelper.GetStreamFlow(15)) * 0.9999f, (feed + StreamsHelper.GetStreamFlow(15)) * 1.0001f);
		Assert.True(Designs.Tds(33) < Designs.Tds(9));
		Assert.NotEqual("", Globals.Pass2_Flux);
		Assert.DoesNotContain("FATAL", errors ?? "");
	}

	[Fact]
	public void ATooHighRecoveryForTheArrayShowsItsErrors()
	{
		Designs.New();
		Designs.Feed(Designs.BrackishWater);
		Designs.Flows(50f, 90f);
		Designs.Array(1, "AG-400", 6, 6, 3, 6);

		Run(new Simulator(), out string errors);

		Assert.False(ErrorHelper.VerifyProcess());
		// The errors text has its \r\n line endings turned into \n before the expected message is
		// looked for in it.
		Assert.Contains(ErrorHelper.GetErrorMessage(ErrorHelper.ERROR_HI_CONC_FLOW_8_DIA), errors.Replace("\r\n", "\n"));
	}
}
