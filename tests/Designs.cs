using System;
using System.ComponentModel;
using System.Data;
using AppUI;
using AppUI.Data;
using AppUI.Utility;

/// <summary>
/// Project data as the program's dialogs leave it for a calculation: a feed water analysis
/// (the water profiles of the database) and the RO arrays of each pass.
/// </summary>
static class Designs
{
	public const int BrackishWater = 5, SeaWater = 1;

	/// <summary>A new project: the flowsheet's defaults and its flow specification row.</summary>
	public static void New()
	{
		WinflowsData.WinflowsDataBase.Clear();
		FlowsheetData.ResetFlowSheet();
		Globals.streams.Clear();
		ErrorHelper.InitializeErrors();
		WinflowsData.FlowSpecification.Rows.Add(0, 0, 0, 0, 0, false, 0, true, 75, 75, 75, 0, 100, 0, 100);
		WinflowsData.streams = new AppUI.Data.StreamType[63];
		for (int i = 0; i < 63; i++)
			WinflowsData.streams[i] = new AppUI.Data.StreamType(34);
	}

	/// <summary>The feed from a water profile, balanced and speciated as the water analysis does.</summary>
	public static void Feed(int ionLibraryId, float temperature = 25f, float pH = 7.5f)
	{
		DataTable profile = new DAL().FillIonComposition(true, 0, ionLibraryId);
		WinflowsData.WAComposition.Clear();
		WinflowsData.WAComposition.Load(profile.CreateDataReader());
		double alkalinity = Convert.ToDouble(profile.Select("IonID = 20")[0]["mg/l"]) * 50.0 / 61.017;
		Utilities.CalculateMolalForIons(WinflowsData.WAComposition, temperature, pH, alkalinity, false, 5,
			out double density, out double wtSolute, out double ionicStrength, out double tds);
		WinflowsData.WaterAnalysis.Clear();
		WinflowsData.WaterAnalysis.Rows.Add(temperature, pH, alkalinity, 0, 3, 0.9, tds, 0, 0, 0, 0, 75, 0);
		for (int i = 0; i < 34; i++)
			WinflowsData.streams[0].Ions[i] = Convert.ToDouble(MasterData.IonLibraryMolal.Rows[i]["Molal"]);
		WinflowsData.streams[0].Temperature = temperature;
		WinflowsData.streams[0].PH = pH;
		Globals.Temperature = Globals.FeedTemp = Globals.RO1Temp = Globals.RO2Temp = Globals.RO3Temp = temperature;
		FlowsheetData.isFeedOK = true;
	}

	/// <summary>The product flow (m³/h) and the recovery (%) of each pass.</summary>
	public static void Flows(float productM3h, params float[] recoveries)
	{
		DataRow spec = WinflowsData.FlowSpecification.Rows[0];
		spec["Flow Spec"] = 0;
		spec["Product"] = productM3h / 3600f;
		for (int pass = 0; pass < recoveries.Length; pass++)
			spec["Recovery" + (pass + 1)] = recoveries[pass];
		FlowsheetData.isFlowRatesOK = true;
	}

	/// <summary>One RO pass: per stage, vessels and elements per vessel of one element model.</summary>
	public static void Array(int pass, string model, params int[] vesselsAndElements)
	{
		int elementId = Convert.ToInt32(MasterData.Elements.Select("strModel = '" + model + "'")[0]["nElementNumber"]);
		WinflowsData.ROData.Rows.Add(pass, WinflowsData.FlowSpecification.Rows[0]["Recovery" + pass], 0.9f);
		DataRow ro = WinflowsData.ROData.Rows.Find(pass);
		ro["NumBanks"] = vesselsAndElements.Length / 2;
		for (int stage = 1; stage <= vesselsAndElements.Length / 2; stage++)
			WinflowsData.ROElementData.Rows.Add(pass, stage, vesselsAndElements[2 * stage - 2], vesselsAndElements[2 * stage - 1], elementId, 0);
		FlowsheetData.isArrayOK = true;
	}

	public static void Calculate(Action<BackgroundWorker> entryPoint)
	{
		entryPoint(new BackgroundWorker { WorkerReportsProgress = true });
	}

	public static double Tds(int stream) => Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(WinflowsData.streams[stream].Ions)) * 10000;
}
