/*
 * Fills a prepared Excel template worksheet with a reverse osmosis result summary and holds the
 * helpers that this needs. PrintFlowData writes feed and product flows, temperatures, flux per
 * pass and stage, one array table per pass, ion concentrations and saturations, and the headings
 * of any flagged errors. It finds each section through a named range, and it inserts or deletes
 * template rows to fit the flowsheet. Because those edits move later rows, each section finds its
 * anchor again instead of counting from the start of the sheet. The unit labels, the design name
 * and the app field are shared state of the class, and the TotalPermPass1 to TotalPermPass3 fields
 * are added to as each stage is written. ReleaseComObject ends the Excel session once the report
 * is finished.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.InteropServices;
using Excel9;

namespace AppUI
{
	internal partial class ExcelReport
	{
		/// <summary>
		/// Needs these named ranges in the template: flowData, flowUnit, SplitPermeateFlow1,
		/// SplitPermeateFlow2, design, system, arrayHeader, arraySection2, arraySection3 and
		/// analyticalDataCat.
		/// </summary>
		private void PrintFlowData(Excel9.Worksheet ws) 
		{
			double val = 0;
			double den = 0;
			double flows = 0;
			// Holds a flow after conversion to the user's display unit and before two-decimal
			// rounding.
			double flow3digit = 0;

			//Feed Data
            Excel9.Range rangeflowData = ws.get_Range("flowData", "flowData");
			// winrow is the running row cursor for each section of the sheet.
			int winrow = 0;
            winrow = rangeflowData.Row;

			//Flow Unit
            rangeflowData = ws.get_Range("flowUnit", "flowUnit");
			((Excel9._Worksheet)ws).Cells[rangeflowData.Row , rangeflowData.Column ] = flowUnit;


			//feed Flow
			flows = AppUI.Data.StreamsHelper.GetStreamFlow(0);
			// Stream flows are held in internal units, so ToExtFlow converts them to the chosen
			// display unit before rounding.
			flow3digit = AppUI.Data.UnitHelper.ToExtFlow(flows, AppUI.Data.UnitHelper.FlowUnit);
			((Excel9._Worksheet)ws).Cells[winrow,3]= Get3digitVal(flow3digit);
			((Excel9._Worksheet)ws).Cells[winrow,9]= AppUI.Utility.Utilities.GetValue(AppUI.Data.WinflowsData.WaterAnalysis.Rows[0]["tds"]).ToString("0.00");

			//Make Up Water Flow
			flow3digit = 0;
			// Stream 33 goes on the row below the feed, with its flow in column 3 and its TDS in
			// column 9.
			flows = AppUI.Data.StreamsHelper.GetStreamFlow(33);
			flow3digit = AppUI.Data.UnitHelper.ToExtFlow(flows, AppUI.Data.UnitHelper.FlowUnit);
			((Excel9._Worksheet)ws).Cells[winrow + 1, 3] = Get3digitVal(flow3digit);
			((Excel9._Worksheet)ws).Cells[winrow + 1, 9] = AppUI.Data.StreamsHelper.GetStreamTDS(33);

			//PreMix 
			if(AppUI.Data.WinflowsData.ROData.Rows.Count > 0)
			{
				// mix starts on the make-up row and moves down one row for each split permeate
				// that is written, so the written rows stay next to each other.
				int mix =0;
				mix = winrow+ 1;
				// A positive SplitFlow on RO row key 1 writes stream 46 on the next row. Otherwise
				// the SplitPermeateFlow1 template row is deleted, which moves every later row up
				// by one.
				if (AppUI.Utility.Utilities.GetValue(AppUI.Data.WinflowsData.ROData.Rows.Find(1)[("SplitFlow")]) > 0)
				{
					mix ++;

					flow3digit = 0;
					flows = AppUI.Data.StreamsHelper.GetStreamFlow(46);
					flow3digit = AppUI.Data.UnitHelper.ToExtFlow(flows, AppUI.Data.UnitHelper.FlowUnit);
					((Excel9._Worksheet)ws).Cells[mix , 3] = Get3digitVal(flow3digit);
					((Excel9._Worksheet)ws).Cells[mix , 9] = AppUI.Data.StreamsHelper.GetStreamTDS(46);
				}
				else
				{
					rangeflowData = ws.get_Range("SplitPermeateFlow1","SplitPermeateFlow1").EntireRow;
					rangeflowData.Delete(Excel9.XlDeleteShiftDirection.xlShiftUp);
				}
				// Handles RO row key 2 and stream 47 the same way, using the SplitPermeateFlow2
				// row.
				if (AppUI.Utility.Utilities.GetValue(AppUI.Data.WinflowsData.ROData.Rows.Find(2)?["SplitFlow"]) > 0)
				{
					mix ++;
					flow3digit = 0;
					flows = AppUI.Data.StreamsHelper.GetStreamFlow(47);
					flow3digit = AppUI.Data.UnitHelper.ToExtFlow(flows, AppUI.Data.UnitHelper.FlowUnit);
					((Excel9._Worksheet)ws).Cells[mix,3]= Get3digitVal(flow3digit);
					((Excel9._Worksheet)ws).Cells[mix,9]= AppUI.Data.StreamsHelper.GetStreamTDS(47);
				}
				else
				{
					rangeflowData = ws.get_Range("SplitPermeateFlow2","SplitPermeateFlow2").EntireRow;
					rangeflowData.Delete(Excel9.XlDeleteShiftDirection.xlShiftUp);
				}
				// Sets the row so that winrow+2 is the first row below the mix rows. Example:
				// winrow 10 with both splits gives mix 13, so stream 34 lands on row 14. With no
				// splits, both template rows are deleted and stream 34 lands on row 12.
				winrow = mix-1;
			}
			// Stream 34 is written in the same flow and TDS layout as the rows above.
			flows = AppUI.Data.StreamsHelper.GetStreamFlow(34);
			flow3digit = AppUI.Data.UnitHelper.ToExtFlow(flows, AppUI.Data.UnitHelper.FlowUnit);
			((Excel9._Worksheet)ws).Cells[winrow+2,3]= Get3digitVal(flow3digit);
			((Excel9._Worksheet)ws).Cells[winrow+2,9]= AppUI.Data.StreamsHelper.GetStreamTDS(34);

			// Design Name
            rangeflowData = ws.get_Range("design", "design");
			((Excel9._Worksheet)ws).Cells[rangeflowData.Row , rangeflowData.Column] = designName;

			// System Temperature
            rangeflowData = ws.get_Range("system", "system");
			// Finds the temperature row again from its name, because the edits above may have
			// moved it.
			winrow = rangeflowData.Row;
			((Excel9._Worksheet)ws).Cells[winrow,2] = tempUnit;
			((Excel9._Worksheet)ws).Cells[winrow,3] = "RO-1:";
			((Excel9._Worksheet)ws).Cells[winrow,4] = Globals.RO1Temp;
			// Two-pass and two-stage sheets add the RO-2 temperature, and the three-pass variants
			// add both RO-2 and RO-3.
			if(FlowsheetData.isTwoPass || FlowsheetData.isTwoStage)
			{
				((Excel9._Worksheet)ws).Cells[winrow,5] = "RO-2:";
				((Excel9._Worksheet)ws).Cells[winrow,6] = Globals.RO2Temp;
			}
			if(FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
			{
				((Excel9._Worksheet)ws).Cells[winrow,5] = "RO-2:";
				((Excel9._Worksheet)ws).Cells[winrow,6] = Globals.RO2Temp;
				((Excel9._Worksheet)ws).Cells[winrow,7] = "RO-3:";
				((Excel9._Worksheet)ws).Cells[winrow,8] = Globals.RO3Temp;
			}

			winrow++;

			//System Recovery
			string syr;
			// The recovery string is written as given, with no formatting.
			syr = Globals.SystemRecovery;
			((Excel9._Worksheet)ws).Cells[winrow,8] = "System Rec.";
			((Excel9._Worksheet)ws).Cells[winrow,9] = syr;

			winrow ++;
			((Excel9._Worksheet)ws).Cells[winrow,1] = "Average Flux (" + fluxUnit + "), Pass and Stage";
			winrow ++;
			((Excel9._Worksheet)ws).Cells[winrow,1] = "Pass";
			((Excel9._Worksheet)ws).Cells[winrow,2] = "Average";

			// A single stage gives 1 pass, two-pass or two-stage gives 2, and any other flowsheet
			// gives 3.
			int numOfPasses = FlowsheetData.isSingleStage ? 1 : FlowsheetData.isTwoPass || FlowsheetData.isTwoStage ? 2 : 3;
			int p, s;
			double permFlow, weightpercent, density, avgPermFlow;

			string avgFlux;
			// Each pass adds one row with its label and the average flux from Globals, followed by
			// one flux value per stage.
			for(p=0; p<numOfPasses; p++)
			{
				winrow ++;
				if(p == 0)
				{
					((Excel9._Worksheet)ws).Cells[winrow,1] = "Pass 1";
					((Excel9._Worksheet)ws).Cells[winrow,2] = Globals.Pass1_Flux;
				}
				else if(p == 1)
				{
					((Excel9._Worksheet)ws).Cells[winrow,1] = "Pass 2";
					((Excel9._Worksheet)ws).Cells[winrow,2] = Globals.Pass2_Flux;
				}
				else if(p == 2)
				{
					((Excel9._Worksheet)ws).Cells[winrow,1] = "Pass 3";
					((Excel9._Worksheet)ws).Cells[winrow,2] = Globals.Pass3_Flux;
				}
				// column is increased before each write, so stage 1 goes in column 4.
				int column = 3;

				for(s = 0; s < AppUI.Data.RODataHelper.roData[p].numBanks; s++)
				{
					permFlow = AppUI.Data.RODataHelper.GetROStagePermFlow(AppUI.Data.RODataHelper.roData[p], s);
					// Finds the solute weight percent of the stage permeate and the density at the
					// system temperature, then divides the flow by density × (1 − wt%/100).
					// Example: 0.05 wt% at density 1.0 divides the flow by 0.9995.
					weightpercent = AppUI.Data.Chemistry.WeightPercentSolute(AppUI.Data.Chemistry.CalculateGramSolutePerKgWater(AppUI.Data.RODataHelper.GetROStagePermIons(AppUI.Data.RODataHelper.roData[p], s)));
					density = AppUI.Data.Chemistry.DensityFromMolal(weightpercent, Globals.Temperature);
					permFlow = permFlow / density / (1 - 0.01f * weightpercent);
					// A NaN result is written as 0 so that it does not carry through to the flux.
					if(Double.IsNaN(permFlow))
						permFlow = 0;
					permFlow = AppUI.Data.UnitHelper.ToExtFlow(permFlow, AppUI.Data.UnitHelper.FlowUnit);
					// Active area is vessels × elements per vessel × the element's Area value.
					avgPermFlow = AppUI.Data.RODataHelper.GetROStageVessels(AppUI.Data.RODataHelper.roData[p], s) * AppUI.Data.RODataHelper.GetROStageElements(AppUI.Data.RODataHelper.roData[p], s)
						* AppUI.Utility.Utilities.GetValue(AppUI.Data.DataHelper.GetElementData(AppUI.Data.RODataHelper.GetROStageElementID(AppUI.Data.RODataHelper.roData[p], s), "Area"));
					// The display-unit flow is turned back into internal units with ToIntFlow
					// before dividing by the area. A zero area gives a flux of 0 rather than a
					// division by zero.
					if (avgPermFlow != 0)
						avgPermFlow = AppUI.Data.UnitHelper.ToIntFlow(permFlow, AppUI.Data.UnitHelper.FlowUnit) / avgPermFlow;
					else
						avgPermFlow = 0;
					avgPermFlow = AppUI.Data.UnitHelper.ToExtFlux(avgPermFlow, AppUI.Data.UnitHelper.FluxUnit);
					avgFlux = avgPermFlow.ToString("0.00");
					// GFD and LHM show two decimals, and every other flux unit uses the scientific
					// format 0.00e00.
					if(AppUI.Data.UnitHelper.FluxUnit == FluxUnit.GFD || AppUI.Data.UnitHelper.FluxUnit == FluxUnit.LHM)
						avgFlux = avgPermFlow.ToString("0.00");
					else
						avgFlux = avgPermFlow.ToString("0.00e00");
					column ++;
					// Pass p's row is p+1 rows below the "Pass/Average" header row, so each branch
					// writes the stage label to that same header row.
					if(p == 0)
					{
						((Excel9._Worksheet)ws).Cells[winrow-1,column] = "Stage " + (s + 1);
					}
					else if(p == 1)
					{
						((Excel9._Worksheet)ws).Cells[winrow-2,column] = "Stage " + (s + 1);
					}
					else if(p == 2)
					{
						((Excel9._Worksheet)ws).Cells[winrow-3,column] = "Stage " + (s + 1);
					}
					((Excel9._Worksheet)ws).Cells[winrow,column] = avgFlux;
				}
			}

			winrow++;

			// The array section titles read "Stage N" only for two-stage flowsheets, and "Pass N"
			// for the rest.
			string type = "Pass";
			if(FlowsheetData.isTwoStage)
				type = "Stage";

			rangeflowData = ws.get_Range("arrayHeader","arrayHeader");
			winrow = rangeflowData.Row;
			// Pass 1 uses the row two above arrayHeader. Later passes use the row just below their
			// own arraySection range.
			winrow = winrow - 2;
			for(p=0; p<numOfPasses; p++)
			{
				if(p > 0)
				{
					rangeflowData = ws.get_Range("arraySection" + (p+1),"arraySection" +(p+1));
					winrow = rangeflowData.Row;
					winrow ++;
				}
				((Excel9._Worksheet)ws).Cells[winrow-1,9] = type + " " + (p+1);
				((Excel9._Worksheet)ws).Cells[winrow,1] = "Recovery %:";
				((Excel9._Worksheet)ws).Cells[winrow,2] = AppUI.Data.RODataHelper.roData[p].recovery; 
				// A pass with no banks gets only its recovery, with no concentrate TDS or flow.
				if(AppUI.Data.RODataHelper.roData[p].numBanks != 0)
				{
					// A single pass reports product stream 34. Otherwise passes 1 to 3 report
					// streams 10, 15 and 25.
					if(numOfPasses == 1)
					{
						((Excel9._Worksheet)ws).Cells[winrow,5] = AppUI.Data.StreamsHelper.GetStreamTDS(34);
					}
					else
					{
						if(p == 0)
							((Excel9._Worksheet)ws).Cells[winrow,5] = AppUI.Data.StreamsHelper.GetStreamTDS(10);
						else if(p == 1)
							((Excel9._Worksheet)ws).Cells[winrow,5] = AppUI.Data.StreamsHelper.GetStreamTDS(15);
						else if(p == 2)
						((Excel9._Worksheet)ws).Cells[winrow,5] = AppUI.Data.StreamsHelper.GetStreamTDS(25);
					}
					// Concentrate flow is taken from the last stage (numBanks − 1) and corrected
					// for density in the same way as the permeate flows.
					flows = AppUI.Data.RODataHelper.roData[p].stage[AppUI.Data.RODataHelper.roData[p].numBanks -1].concFlow;
					val = AppUI.Data.Chemistry.WeightPercentSolute(AppUI.Data.Chemistry.CalculateGramSolutePerKgWater(AppUI.Data.StreamsHelper.GetStreamComposition(AppUI.Data.RODataHelper.GetROConcStream(AppUI.Data.RODataHelper.roData[p]))));
					den = AppUI.Data.Chemistry.DensityFromMolal(val, Globals.Temperature);
					flows = flows / den / (1 - 0.01f * val);
					((Excel9._Worksheet)ws).Cells[winrow,8]= AppUI.Data.UnitHelper.ToExtFlow(flows, AppUI.Data.UnitHelper.FlowUnit);
					((Excel9._Worksheet)ws).Cells[winrow,9] = flowUnit;
				}

				// Stage rows start four rows below the recovery row, and firstrow keeps that start
				// for the SUM formulas.
				winrow = winrow + 4;
				int firstrow = winrow;
				for(s=0; s<AppUI.Data.RODataHelper.roData[p].numBanks; s++)
				{
					if(s == 0)
					{
						((Excel9._Worksheet)ws).Cells[winrow-2,5] = "Flow, " + flowUnit;
						((Excel9._Worksheet)ws).Cells[winrow-2,7] = "Pressure, " + pressUnit;
					}
					// Inserts a blank row under the current stage row before writing, which pushes
					// the Total row and any later sections, with their named ranges, down by one.
					Excel9.Range range1 = ((Excel9._Worksheet)ws).Cells[winrow+1,1] as Excel9.Range;
					range1 = range1.EntireRow;
					range1.Insert(Excel9.XlInsertShiftDirection.xlShiftDown);
					((Excel9._Worksheet)ws).Cells[winrow,1] = s + 1;
					((Excel9._Worksheet)ws).Cells[winrow,2] = AppUI.Data.RODataHelper.roData[p].stage[s].numVessels;
					((Excel9._Worksheet)ws).Cells[winrow,3] = AppUI.Data.RODataHelper.roData[p].stage[s].numElements * AppUI.Data.RODataHelper.roData[p].stage[s].numVessels;
					((Excel9._Worksheet)ws).Cells[winrow,4] = AppUI.Data.ArrayCalculation.elementInfo[AppUI.Data.MasterData.FindElement(AppUI.Data.RODataHelper.GetROStageElementID(AppUI.Data.RODataHelper.roData[p], s))].model;
					// The feed flow is corrected using the composition of the stage feed ions.
					flows = AppUI.Data.RODataHelper.roData[p].stage[s].feedFlow;
					val = AppUI.Data.Chemistry.WeightPercentSolute(AppUI.Data.Chemistry.CalculateGramSolutePerKgWater(AppUI.Data.RODataHelper.GetROStageFeedIons(AppUI.Data.RODataHelper.roData[p], s)));
					den = AppUI.Data.Chemistry.DensityFromMolal(val, Globals.Temperature);
					flows = flows / den / (1 - 0.01f * val);
					((Excel9._Worksheet)ws).Cells[winrow,5] = AppUI.Data.UnitHelper.ToExtFlow(flows, AppUI.Data.UnitHelper.FlowUnit);
					// After this density correction, flows holds the permeate flow that goes into
					// the pass totals below.
					flows = AppUI.Data.RODataHelper.roData[p].stage[s].permFlow;
					val = AppUI.Data.Chemistry.WeightPercentSolute(AppUI.Data.Chemistry.CalculateGramSolutePerKgWater(AppUI.Data.RODataHelper.GetROStagePermIons(AppUI.Data.RODataHelper.roData[p], s)));
					den = AppUI.Data.Chemistry.DensityFromMolal(val, Globals.Temperature);
					flows = flows / den / (1 - 0.01f * val);
					((Excel9._Worksheet)ws).Cells[winrow,6] = AppUI.Data.UnitHelper.ToExtFlow(flows, AppUI.Data.UnitHelper.FlowUnit);
					((Excel9._Worksheet)ws).Cells[winrow,7] = AppUI.Data.UnitHelper.ToExtPres(AppUI.Data.RODataHelper.roData[p].stage[s].feedPress, AppUI.Data.UnitHelper.PresUnit);
					((Excel9._Worksheet)ws).Cells[winrow,8] = AppUI.Data.UnitHelper.ToExtPres(AppUI.Data.RODataHelper.roData[p].stage[s].dp, AppUI.Data.UnitHelper.PresUnit);
					((Excel9._Worksheet)ws).Cells[winrow,9] = GetBankTDS(AppUI.Data.RODataHelper.roData[p].stage[s].permIons);

					// The converted permeate flow is added to the field for its pass. These fields
					// are not reset here.
					if (p == 0)
					{
						TotalPermPass1 = TotalPermPass1 + AppUI.Data.UnitHelper.ToExtFlow(flows, AppUI.Data.UnitHelper.FlowUnit);
					}
					else if (p == 1)
					{
						TotalPermPass2 = TotalPermPass2 + AppUI.Data.UnitHelper.ToExtFlow(flows, AppUI.Data.UnitHelper.FlowUnit);
					}
					else if (p == 2)
					{
						TotalPermPass3 = TotalPermPass3 + AppUI.Data.UnitHelper.ToExtFlow(flows, AppUI.Data.UnitHelper.FlowUnit);
					}
					// Example: firstrow 30 with three stages leaves winrow at 33, so the Total row
					// holds =Sum(B30:B32) and =Sum(C30:C32).
					winrow ++;
				}
				((Excel9._Worksheet)ws).Cells[winrow,1] = "Total";
				((Excel9._Worksheet)ws).Cells[winrow,2] = "=Sum(B" + firstrow + ":B" + (winrow-1) + ")";
				((Excel9._Worksheet)ws).Cells[winrow,3] = "=Sum(C" + firstrow + ":C" + (winrow-1) +")";
				winrow ++;

			}
			// Sections the flowsheet does not use are removed. A single stage drops both the pass
			// 2 and pass 3 rows, and two-pass or two-stage drops only the pass 3 row.
			if(FlowsheetData.isSingleStage)
			{
				rangeflowData = ws.get_Range("arraySection2","arraySection2").EntireRow;
				rangeflowData.Delete(Excel9.XlDeleteShiftDirection.xlShiftUp);
				rangeflowData = ws.get_Range("arraySection3","arraySection3").EntireRow;
				rangeflowData.Delete(Excel9.XlDeleteShiftDirection.xlShiftUp);
			}

			if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage)
			{
				rangeflowData = ws.get_Range("arraySection3","arraySection3").EntireRow;
				rangeflowData.Delete(Excel9.XlDeleteShiftDirection.xlShiftUp);
			}


			//Analytical Data

			DataTable Conccations = AppUI.Data.StreamsHelper.GetStreamCompositionForOutput(AppUI.Data.StreamsHelper.GetStreamComposition(6));
			// Builds compositions for streams 6, 33 and 34. The mg/l values are copied in row
			// order into 23-slot arrays, and any slots without a row stay 0.
			DataTable Permcations = AppUI.Data.StreamsHelper.GetStreamCompositionForOutput(AppUI.Data.StreamsHelper.GetStreamComposition(33));
			DataTable Permanions = AppUI.Data.StreamsHelper.GetStreamCompositionForOutput(AppUI.Data.StreamsHelper.GetStreamComposition(34));

			int c = 0;
			double[] arConc = new double[23];
			double[] arPerm = new double[23];
			double[] arPermAn = new double[23];

			foreach(DataRow drowConc in Conccations.Rows)
			{
				arConc[c] = Convert.ToDouble(drowConc["mg/l"]);
				c++;
			}

			c=0;

			foreach(DataRow drowPermc in Permcations.Rows)
			{
				arPerm[c] = Convert.ToDouble(drowPermc["mg/l"]);
				c++;
			}

			c=0;
			foreach(DataRow drowPerma in Permanions.Rows)
			{
				arPermAn[c] = Convert.ToDouble(drowPerma["mg/l"]);
				c++;
			}

			rangeflowData = ws.get_Range("analyticalDataCat","analyticalDataCat");
			winrow = rangeflowData.Row;
			int i = 9;
			// Skips entries 9 and 22. Entries 0–8 fill rows start to start+8 in columns 2–4.
			// Entries 10–21 fill row winrow − i in columns 7–9, and since winrow is then start+9
			// and i falls from 9 to −2, they cover rows start to start+11.
			for(int f = 0; f < 23; f++)
			{
				if( f == 9)
				{
					continue;
				}
				if( f == 22)
				{
					continue;
				}

				if(f<9)
				{
					((Excel9._Worksheet)ws).Cells[winrow,2] = arPerm[f];
					((Excel9._Worksheet)ws).Cells[winrow,3] = arConc[f];
					((Excel9._Worksheet)ws).Cells[winrow,4] = arPermAn[f];
					winrow ++;
				}
				else
				{
					((Excel9._Worksheet)ws).Cells[winrow - i,7] = arPerm[f];
					((Excel9._Worksheet)ws).Cells[winrow - i,8] = arConc[f];
					((Excel9._Worksheet)ws).Cells[winrow - i,9] = arPermAn[f];
					i--;
				}
			}
			// When the loop ends, i is −3, so winrow = start+9+3−1 = start+11. TDS goes on row
			// start+9 and pH on row start+10.
			winrow = winrow - i - 1;
			((Excel9._Worksheet)ws).Cells[winrow - 2,2] = AppUI.Data.StreamsHelper.GetStreamTDS(33);
			((Excel9._Worksheet)ws).Cells[winrow - 2,3] = AppUI.Data.StreamsHelper.GetStreamTDS(6);
			((Excel9._Worksheet)ws).Cells[winrow - 2,4] = AppUI.Data.StreamsHelper.GetStreamTDS(34);

			((Excel9._Worksheet)ws).Cells[winrow - 1,2] = AppUI.Data.StreamsHelper.GetStreampH(33);
			((Excel9._Worksheet)ws).Cells[winrow - 1,3] = AppUI.Data.StreamsHelper.GetStreampH(6);
			((Excel9._Worksheet)ws).Cells[winrow - 1,4] = AppUI.Data.StreamsHelper.GetStreampH(34);

			// Each saturation list is read at fixed indexes. Indexes 0 to 4 and 8 are scaled by
			// 100, while 6 and 10 are written unscaled next to the LSI and "Pi" labels.
			ArrayList ConcSat = AppUI.Data.StreamsHelper.CalculateStreamSaturation(6);		
			ArrayList PermSat = AppUI.Data.StreamsHelper.CalculateStreamSaturation(33);
			ArrayList PermAnSat = AppUI.Data.StreamsHelper.CalculateStreamSaturation(34);
			// The saturation rows begin at start+13.
			winrow = winrow + 2;

			((Excel9._Worksheet)ws).Cells[winrow,2] = AppUI.Utility.Utilities.GetValue(PermSat[ 0 ]) * 100;
			((Excel9._Worksheet)ws).Cells[winrow,3] = AppUI.Utility.Utilities.GetValue(ConcSat[ 0 ]) * 100;
			((Excel9._Worksheet)ws).Cells[winrow,4] = AppUI.Utility.Utilities.GetValue(PermAnSat[ 0 ]) * 100;
			((Excel9.Range) ((Excel9._Worksheet)ws).Cells[winrow,6]).HorizontalAlignment = Excel9.XlHAlign.xlHAlignLeft;
			((Excel9._Worksheet)ws).Cells[winrow,7] = AppUI.Utility.Utilities.GetValue(PermSat[1]) * 100;
			((Excel9._Worksheet)ws).Cells[winrow,8] = AppUI.Utility.Utilities.GetValue(ConcSat[ 1 ]) * 100;
			((Excel9._Worksheet)ws).Cells[winrow,9] = AppUI.Utility.Utilities.GetValue(PermAnSat[ 1 ]) * 100;
			winrow ++;

			((Excel9._Worksheet)ws).Cells[winrow,2] = AppUI.Utility.Utilities.GetValue(PermSat[ 4 ]) * 100;
			((Excel9._Worksheet)ws).Cells[winrow,3] = AppUI.Utility.Utilities.GetValue(ConcSat[ 4 ]) * 100;
			((Excel9._Worksheet)ws).Cells[winrow,4] = AppUI.Utility.Utilities.GetValue(PermAnSat[ 4 ]) * 100;
			((Excel9._Worksheet)ws).Cells[winrow,7] = AppUI.Utility.Utilities.GetValue(PermSat[2]) * 100;
			((Excel9._Worksheet)ws).Cells[winrow,8] = AppUI.Utility.Utilities.GetValue(ConcSat[ 2 ]) * 100;
			((Excel9._Worksheet)ws).Cells[winrow,9] = AppUI.Utility.Utilities.GetValue(PermAnSat[ 2 ]) * 100;
			winrow ++;

			((Excel9._Worksheet)ws).Cells[winrow,2] = AppUI.Utility.Utilities.GetValue(PermSat[3]) * 100;
			((Excel9._Worksheet)ws).Cells[winrow,3] = AppUI.Utility.Utilities.GetValue(ConcSat[ 3 ]) * 100;
			((Excel9._Worksheet)ws).Cells[winrow,4] = AppUI.Utility.Utilities.GetValue(PermAnSat[ 3 ]) * 100;
			((Excel9._Worksheet)ws).Cells[winrow,6] = "LSI";
			// If reading index 6 or writing the cell throws, the error is swallowed and the cell
			// is left unchanged. The index 10 writes below work the same way.
			try
			{
				((Excel9._Worksheet)ws).Cells[winrow,7] = PermSat[6];
			}
			catch{}
			try
			{
				((Excel9._Worksheet)ws).Cells[winrow,8] = ConcSat[6];
			}
			catch{}
			try
			{
				((Excel9._Worksheet)ws).Cells[winrow,9] = PermAnSat[6];
			}
			catch{}
			winrow ++;

			((Excel9._Worksheet)ws).Cells[winrow,2] = AppUI.Utility.Utilities.GetValue(PermSat[8]) * 100;
			((Excel9._Worksheet)ws).Cells[winrow,3] = AppUI.Utility.Utilities.GetValue(ConcSat[ 8 ]) * 100;
			((Excel9._Worksheet)ws).Cells[winrow,4] = AppUI.Utility.Utilities.GetValue(PermAnSat[ 8 ]) * 100;
			((Excel9._Worksheet)ws).Cells[winrow,6] = "Pi " + pressUnit;
			try
			{
				((Excel9._Worksheet)ws).Cells[winrow,7] = PermSat[10];
			}
			catch{}
			try
			{
				((Excel9._Worksheet)ws).Cells[winrow,8] = ConcSat[10];
			}
			catch{}
			try
			{
				((Excel9._Worksheet)ws).Cells[winrow,9] = PermAnSat[10];
			}
			catch{}
			winrow ++;

			((Excel9._Worksheet)ws).Cells[winrow,1] = "";
			((Excel9._Worksheet)ws).Cells[winrow,6] = "";

			winrow = winrow + 3;

			// Error entry 1 is reported only when boolBadCalc is set. Scanning starts at entry 2
			// otherwise.
			int strt = 0;

			// log reporting

			if(AppUI.Globals.boolBadCalc)
				strt = 1;
			else
				strt = 2;

			int t = 0;
			// Checks error entries up to 133 and skips entry 30.
			for(int n = strt;n < 134;n++)
			{
				if( n == 30 )
				{
					continue;
				}
				if(AppUI.Data.ErrorHelper.boolError[n])
				{
					// The first error uses the existing template row. Each later one inserts a row
					// at the cursor, so the content below moves down rather than being
					// overwritten.
					if(t > 0)
					{
						Excel9.Range range1 = ((Excel9._Worksheet)ws).Cells[winrow,1] as Excel9.Range;
						range1 = range1.EntireRow;
						range1.Insert(Excel9.XlInsertShiftDirection.xlShiftDown);
					}
					((Excel9._Worksheet)ws).Cells[winrow,1] = GetErrorHeading(AppUI.Data.ErrorHelper.strErrorMsg[n]);
					winrow++;
					t++;
				}
			}
		}

		#region common
		/// <summary>
		/// Round up or round off the 3rd digit after decimal
		/// </summary>
		private double Get3digitVal(double dblDigit3Flow)
		{
			// Formats the value to two decimals, then turns that text back into a double on every
			// path, so the result is the input rounded to two places. Example: 1234.567 becomes
			// "1234.57" and returns 1234.57. Any exception along the way returns 0.
			double val2 = 0;
			string val = string.Empty;
			string val1 = string.Empty;
			string val3 = string.Empty;
			try
			{
				val1 = dblDigit3Flow.ToString("0.00");
				string[] Strarray = val1.Split('.');
				if(Strarray[0].Length > 3)
				{
					if(Convert.ToDouble(val1.Substring(3)) > 5)
						val2 = Convert.ToDouble(val1);
					else
					{
						val = val1.ToString();
						val2 = Convert.ToDouble(val);
					}
				}
				else
				{
					if(Convert.ToDouble(Strarray[1].Substring(1)) > 5)
						val2 = Convert.ToDouble(val1);
					else if (val1 == "0")
					{
						val3 = dblDigit3Flow.ToString("0.00");
						val2 = Convert.ToDouble(val3);

					}
					else
						val2 = Convert.ToDouble(val1);
				}
			}
			catch(Exception)
			{
			}
			return val2;
		}

		#region ErrorReporting
		/// <summary>
		/// Returns the text before the first "\n", the whole message if it has no "\n", and an
		/// empty string for null. Example: "Low flux\nCheck feed" gives "Low flux".
		/// </summary>
		private string GetErrorHeading(string errMessage)
		{
			if(errMessage == null)
				return string.Empty;
			int lineEnd = errMessage.IndexOf("\n");
			if(lineEnd < 0)
				return errMessage;
			return errMessage.Substring(0, lineEnd);
		}
		#endregion

	
		#endregion

		/// <summary>
		/// Quits Excel, releases the COM object and sets app to null, so a second call does
		/// nothing.
		/// </summary>
		public void ReleaseComObject()
		{
			if(app != null)
			{
				app.Quit();
				if (System.Runtime.InteropServices.Marshal.IsComObject(app)) System.Runtime.InteropServices.Marshal.ReleaseComObject(app); 
				app = null;
			}
	
		}
	}
}
