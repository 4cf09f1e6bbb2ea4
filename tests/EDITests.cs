using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using AppUI;
using AppUI.Data;
using Xunit;

public class EDITests
{
	[Fact]
	public void EdiOnTheROProductShowsItsProduct()
	{
		// Sweet water through the water analysis; one stage of 2 vessels of 6 AG-400 making
		// 10 m3/h at 75 % recovery, and EDI placed on the RO product (stream 32).
		WaterAnalysisFormTests.NewProject();
		WaterAnalysisFormTests.AcceptProfile("Sweet Water", 2);
		DataRow spec = WinflowsData.FlowSpecification.Rows.Add(0, 0, 0, 0, 0, false, 0, true, 75, 75, 75, 0, 100, 0, 100);
		spec["Product"] = 10f / 3600f;
		WinflowsData.ROData.Rows.Add(1, 75f, 0.9f)["NumBanks"] = 1;
		WinflowsData.ROElementData.Rows.Add(1, 1, 2, 6, MasterData.Elements.Select("strModel = 'AG-400'")[0]["nElementNumber"], 0);
		FlowsheetData.isEDI = true;
		WinflowsData.EDILocator.Rows.Add(32);
		ErrorHelper.InitializeErrors();
		Calculation.CalculateSingleStage(new BackgroundWorker { WorkerReportsProgress = true });

		using (EDI edi = new EDI(0, false, false, 1))
		{
			edi.Show();
			DataTable inputs = (DataTable)Dialogs.Find<DataGridView>(edi, "dgrdEDI1").DataSource;
			DataTable outputs = (DataTable)Dialogs.Find<DataGridView>(edi, "dgrdEDI3").DataSource;
			Assert.Equal(32, edi.StreamID);
			double feedSilica = (double)inputs.Select("ParamID = 13")[0]["Value"];
			Assert.InRange((double)outputs.Select("ParamID = 19")[0]["Value"], 0.1, feedSilica / 10);
			Assert.Equal(90.0, (double)outputs.Select("ParamID = 22")[0]["Value"]);
			// The EDI product (stream 44) is 90 % of the RO product it is fed with.
			Assert.InRange(StreamsHelper.GetStreamFlow(44) / StreamsHelper.GetStreamFlow(32), 0.89, 0.91);

			// The analysis page's OK leads to the EDI page, whose OK keeps the parameters.
			Dialogs.Find<Button>(edi, "btnCommit").PerformClick();
			Dialogs.Find<Button>(edi, "btnOK").PerformClick();
			Assert.Equal(DialogResult.OK, edi.DialogResult);
			Assert.Equal(33, WinflowsData.EDI.Rows.Count);
		}
	}
}
