/*
 * Fills two worksheets of an Excel report from calculated results. EDIData writes the EDI
 * parameter table, converted to display units, into blocks anchored at named ranges, then appends
 * error headings. ElementDetailData writes one column per element for every bank of every pass.
 * Before each pass is written, CheckMultipleElement groups consecutive stages into banks and,
 * through CopyArrayData and CopyStageData, rebuilds the working copy tempROData, merging grouped
 * stages when stages are combined. ElementDetailData reads stage data only from tempROData, so
 * CheckMultipleElement must run for a pass before that pass's rows are filled.
 */
using System;
using Excel9;
using AppUI.Utility;
using AppUI.Data;

namespace AppUI
{
	internal partial class ExcelReport
	{
		/// <summary>
		/// Writes ParamType 1 rows into the blocks at named ranges "first" and "second", and
		/// ParamType 2 rows into "third" and "forth". Each row puts its label ("Parameter, Unit",
		/// or just Parameter when Unit is empty) in column 1 or 6 and its value in column 4 or 9.
		/// Error headings are then written below the last row written.
		/// </summary>
		private void EDIData(Worksheet ws)
		{
			int i = 0;
			int param = 4;
			int heading = 1;
			int bottom = 2;
			int j;

			Range r = ((Range)(ws.get_Range("first", "first")));
			i = r.Row;

			int k = r.Column;
			System.Data.DataTable tblEDI = new System.Data.DataTable();

			// Working on a copy keeps the unit conversions below out of the shared
			// WinflowsData.EDI table.
			tblEDI = WinflowsData.EDI.Copy();

			// change units from metric
			foreach (System.Data.DataRow rw in tblEDI.Rows)
			{
				// Only UnitIDs 1, 2, 3 and 5 are converted, each with its own UnitHelper converter
				// and unit name. A row with UnitID 0 or any other id, such as 4, keeps its stored
				// value and unit text.
				if (Convert.ToDouble(rw["UnitID"]) != 0)
				{
					if (Convert.ToDouble(rw["UnitID"]) == 1)
					{
						rw["Unit"] = UnitHelper.GetUnitName(1, UnitHelper.TempUnit);
						rw["Value"] = UnitHelper.ToExtTemp(Convert.ToDouble(rw["Value"]), UnitHelper.TempUnit);
					}
					else if (Convert.ToDouble(rw["UnitID"]) == 2)
					{
						rw["Unit"] = UnitHelper.GetUnitName(2, UnitHelper.PresUnit);
						rw["Value"] = UnitHelper.ToExtPres(Convert.ToDouble(rw["Value"]), UnitHelper.PresUnit);
					}
					else if (Convert.ToDouble(rw["UnitID"]) == 3)
					{
						rw["Unit"] = UnitHelper.GetUnitName(3, UnitHelper.FlowUnit);
						rw["Value"] = UnitHelper.ToExtFlow(Convert.ToDouble(rw["Value"]), UnitHelper.FlowUnit);
					}
					else if (Convert.ToDouble(rw["UnitID"]) == 5)
					{
						rw["Unit"] = UnitHelper.GetUnitName(5, UnitHelper.PowerUnit);
						rw["Value"] = UnitHelper.ToExtPower(Convert.ToDouble(rw["Value"]), UnitHelper.PowerUnit);
					}
				}
			}

			j = 0;
			if (tblEDI.Rows.Count > 0)
			{
				System.Data.DataRow[] drHeading = tblEDI.Select("ParamType = " + heading);

				foreach (System.Data.DataRow rwHeading in drHeading)
				{
					// param is both the state flag and the value column: 4 means the left block
					// (label in column 1), 9 means the right block (label in column 6).
					if (param == 4)
					{
						if (rwHeading["Unit"].ToString() == "")
						{
							ws.Cells[i, 1] = rwHeading["Parameter"];
						}
						else
						{
							ws.Cells[i, 1] = rwHeading["Parameter"] + ", " + rwHeading["Unit"];
						}
						ws.Cells[i, param] = rwHeading["Value"];
						i++;
						// The switch is checked after a row is written, so the left block is
						// filled down to sheet row 13 inclusive. For example, if "first" sits on
						// row 5, rows 5–13 take nine parameters and the tenth starts at the row of
						// "second". The right block has no row limit.
						if (i > 13)
						{
							r = ((Range)(ws.get_Range("second", "second")));
							i = r.Row;
							param = 9;
						}
					}
					else if (param == 9)
					{
						if (rwHeading["Unit"].ToString() == "")
						{
							ws.Cells[i, 6] = rwHeading["Parameter"];
						}
						else
						{
							ws.Cells[i, 6] = rwHeading["Parameter"] + ", " + rwHeading["Unit"];
						}
						ws.Cells[i, param] = rwHeading["Value"];
						i++;
					}
				}

				// The bottom block works the same way, but starts at "third" and moves to "forth"
				// once row 26 has been filled.
				System.Data.DataRow[] drBottom = tblEDI.Select("ParamType = " + bottom);
				r = ((Range)(ws.get_Range("third", "third")));
				i = r.Row;
				param = 4;

				foreach (System.Data.DataRow rwBottom in drBottom)
				{
					if (param == 4)
					{
						if (rwBottom["Unit"].ToString() == "")
						{
							ws.Cells[i, 1] = rwBottom["Parameter"];
						}
						else
						{
							ws.Cells[i, 1] = rwBottom["Parameter"] + ", " + rwBottom["Unit"];
						}
						ws.Cells[i, param] = rwBottom["Value"];
						i++;
						if (i > 26)
						{
							r = ((Range)(ws.get_Range("forth", "forth")));
							i = r.Row;
							param = 9;
						}
					}
					else if (param == 9)
					{
						if (rwBottom["Unit"].ToString() == "")
						{
							ws.Cells[i, 6] = rwBottom["Parameter"];
						}
						else
						{
							ws.Cells[i, 6] = rwBottom["Parameter"] + ", " + rwBottom["Unit"];
						}
						ws.Cells[i, param] = rwBottom["Value"];
						i++;
					}
				}
			}

			// Error headings start three rows below the last row written. If the EDI table is
			// empty, i is still the row of "first".
			i += 4 - 1;

			int h;

			if (Globals.boolBadCalc)
			{
				h = 1;
			}
			else
			{
				h = 2;
			}

			j = 0;
			// Only errors 111–115, 120, 121 and 133 whose boolError flag is set produce a heading.
			// Every other index in the range writes nothing.
			for (int error = h; error < 134; ++error)
			{
				if (error == 30)
				{ //pressure related
				}
				else if (error >= 111 & error <= 115 || error == 120 || error == 121 || error == 133)
				{
					if (ErrorHelper.boolError[error])
					{
						// The first heading overwrites the row at i. Each later heading first
						// inserts a new row there, so template content below the list is pushed
						// down instead of overwritten.
						if (j > 0)
						{
							r = ((Range)((Range)ws.Cells[i, 1]).EntireRow);
							r.Insert(XlInsertShiftDirection.xlShiftDown);
						}
						ws.Cells[i, 1] = GetErrorHeading(ErrorHelper.strErrorMsg[error]);
						++i;
						++j;
					}
				}
			}

		}

		/// <summary>
		/// Fills the element detail sheet. Each pass and bank has a template block anchored at a
		/// named range "p{pass}s{bank}", both counted from 1. Each element of a bank gets its own
		/// column, starting at column 2, and row labels are written only with the first column.
		/// </summary>
		private void ElementDetailData(Worksheet ws)
		{
			double totalTDS = 0;
			double density = 0;
			double tmpFlow = 0;

			if (FlowsheetData.isTwoStage)
			{
				// Partial-match replace across every cell, so any text containing "Pass" is
				// changed, not only whole-word headings.
				ws.Cells.Replace("Pass", "Stage", XlLookAt.xlPart, XlSearchOrder.xlByColumns, false, false);
			}

			Range r;

			// Single stage gives 1, two-stage or two-pass gives 2, and any other layout gives 3.
			// This count decides both the template rows kept and the passes looped over.
			int numberOfPass = 0;
			if (FlowsheetData.isSingleStage)
			{
				numberOfPass = 1;
			}
			else if (FlowsheetData.isTwoStage || FlowsheetData.isTwoPass)
			{
				numberOfPass = 2;
			}
			else
			{
				numberOfPass = 3;
			}

			// Unused pass templates are deleted before any writing, so the named ranges of the
			// remaining blocks point at their shifted rows.
			if (numberOfPass == 1)
			{
				r = ((Range)(ws.get_Range("p2s1", "p3s6").EntireRow));
				r.Delete(XlDeleteShiftDirection.xlShiftUp);
			}
			else if (numberOfPass == 2)
			{
				r = ((Range)(ws.get_Range("p3s1", "p3s6").EntireRow));
				r.Delete(XlDeleteShiftDirection.xlShiftUp);
			}
			for (int numPass = 0; numPass < numberOfPass; ++numPass)
			{
				// Besides returning the grouping, this call overwrites tempROData with this pass's
				// data, merged when stages are combined. numBanks is read from tempROData only
				// afterwards, so it already reflects any merge.
				int[,] vesselBanks = CheckMultipleElement(numPass);

				int numBanks = RODataHelper.GetRONumBanks(this.tempROData);

				int numVisibleBanks = 0;

				// A group counts as visible when any of its six slots holds a stage number. Slots
				// hold 1-based stage numbers and 0 means empty.
				for (int i = 0; i < 6; ++i)
				{

					for (int j = 0; j < 6; ++j)
					{
						if (vesselBanks[i, j] != 0)
						{
							numVisibleBanks += 1;
							break;
						}
					}
				}

				if (!Globals.isCombineStages)
				{
					numVisibleBanks = numBanks;
				}

				// Template blocks from bank numVisibleBanks+1 through bank 6 are deleted for this
				// pass. For example, with 2 visible banks, "p1s3" through "p1s6" are removed.
				if (numBanks < 6)
				{
					r = ((Range)(ws.get_Range("p" + (numPass + 1) + "s" + (numVisibleBanks + 1), "p" + (numPass + 1) + "s6").EntireRow));
					r.Delete(XlDeleteShiftDirection.xlShiftUp);
				}

				int numPairs = 2;
				for (int stageNum = 0; stageNum < numVisibleBanks; ++stageNum)
				{
					r = ws.get_Range("p" + (numPass + 1) + "s" + (stageNum + 1), "p" + (numPass + 1) + "s" + (stageNum + 1));
					int i = r.Row;

					int numVessels = RODataHelper.GetROStageElements(this.tempROData, stageNum);

					numPairs = 2;
					// The loop count comes from GetROStageElements. numPairs is the sheet column
					// of the current element, so the third element (ncount 2) lands in column 4,
					// and each element restarts at the bank's anchor row.
					for (int ncount = 0; ncount < numVessels; ++ncount)
					{
						if (ncount > 0)
						{
							numPairs += 1;

							r = ws.get_Range("p" + (numPass + 1) + "s" + (stageNum + 1), "p" + (numPass + 1) + "s" + (stageNum + 1));
							i = r.Row;
						}
						// From the anchor row a, the element layout is: "Elem n" on a+7, flow
						// label on a+8, feed and permeate flow on a+9 and a+10, pressure label on
						// a+11, feed, net, dp and osmotic pressure on a+12 to a+15, recovery on
						// a+17, beta on a+18, flux on a+19, A-value on a+20, and ions from a+22.
						// These offsets must match the template.
						i += 5;

						i += 1;

						i += 3;

						ws.Cells[i - 2, numPairs] = "Elem " + (ncount + 1);

						if (numPairs == 2)
						{
							ws.Cells[i - 1, 1] = "Flow, " + this.flowUnit;
						}
						tmpFlow = this.tempROData.stage[stageNum].module[ncount].feedFlow;
						totalTDS = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROModuleFeedIons(this.tempROData, stageNum, ncount)));
						density = Chemistry.DensityFromMolal(totalTDS, Globals.Temperature);
						// The feed flow is divided by the density at the feed's solute weight
						// percent, and also by the water fraction. For example, a TDS of 3.5 wt%
						// divides by 0.965 in addition to the density. The permeate flow below is
						// divided by its density only.
						tmpFlow = tmpFlow / density / (1 - 0.01f * totalTDS);
						ws.Cells[i, numPairs] = UnitHelper.ToExtFlow(tmpFlow, UnitHelper.FlowUnit);

						i += 1;

						tmpFlow = this.tempROData.stage[stageNum].module[ncount].permFlow;
						totalTDS = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROModulePermIons(this.tempROData, stageNum, ncount)));
						density = Chemistry.DensityFromMolal(totalTDS, Globals.Temperature);
						tmpFlow = tmpFlow / density;
						ws.Cells[i, numPairs] = UnitHelper.ToExtFlow(tmpFlow, UnitHelper.FlowUnit);

						i += 1 + 1;

						if (numPairs == 2)
						{
							ws.Cells[i - 1, 1] = "Pressure, " + this.pressUnit;
						}

						ws.Cells[i, numPairs] = UnitHelper.ToExtPres(this.tempROData.stage[stageNum].module[ncount].feedPress, UnitHelper.PresUnit);

						i += 1;

						ws.Cells[i, numPairs] = UnitHelper.ToExtPres(this.tempROData.stage[stageNum].module[ncount].netPress, UnitHelper.PresUnit);

						i += 1;

						ws.Cells[i, numPairs] = UnitHelper.ToExtPres(this.tempROData.stage[stageNum].module[ncount].dp, UnitHelper.PresUnit);

						i += 1;

						double[] ions = new double[34];
						double[] Coefficients = new double[ArrayCalculation.MAX_PAIRS];
						Array.Copy(this.tempROData.stage[stageNum].module[ncount].feedIons, ions, 34);
						float pH = this.tempROData.stage[stageNum].module[ncount].feedPH;
						// The osmotic pressure is computed from a copy of the module's feed ions
						// at the feed pH. The Coefficients array is only a buffer for the call.
						double OP = Chemistry.OsmoticPressureFromPairs(ions, Coefficients, Globals.Temperature, pH, false);

						// NaN never equals itself, so the result is compared through its string
						// form instead. A NaN osmotic pressure is written as 0.
						OP = OP.ToString() == float.NaN.ToString() ? 0 : OP;

						ws.Cells[i, numPairs] = UnitHelper.ToExtPres(OP, UnitHelper.PresUnit);

						i += 1 + 1;

						// Element recovery in percent is the permeate flow divided by the feed
						// flow, times 100.
						ws.Cells[i, numPairs] = this.tempROData.stage[stageNum].module[ncount].permFlow / this.tempROData.stage[stageNum].module[ncount].feedFlow * 100;

						i += 1;

						ws.Cells[i, numPairs] = this.tempROData.stage[stageNum].module[ncount].beta;

						i += 1;



						if (numPairs == 2)
						{
							ws.Cells[i, numPairs - 1] = "Flux, " + this.fluxUnit;
						}

						totalTDS = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(this.tempROData.stage[stageNum].module[ncount].permIons));
						density = Chemistry.DensityFromMolal(totalTDS, Globals.Temperature);
						ws.Cells[i, numPairs] = UnitHelper.ToExtFlux(this.tempROData.stage[stageNum].module[ncount].flux / density, UnitHelper.FluxUnit);
						// GMH and LMH fluxes show one decimal, GFD uses scientific notation with
						// two decimals, and any other flux unit shows two decimals.
						if (UnitHelper.FluxUnit == UnitHelper.UnitFluxType.unitGMH || UnitHelper.FluxUnit == UnitHelper.UnitFluxType.unitLMH)
						{
							Range r2 = (Range)ws.Cells[i, numPairs];
							r2.NumberFormat = "0.0";
						}
						else if (UnitHelper.FluxUnit == UnitHelper.UnitFluxType.unitGFD)
						{
							Range r2 = (Range)ws.Cells[i, numPairs];
							r2.NumberFormat = "0.00E+00";
						}
						else
						{
							Range r2 = (Range)ws.Cells[i, numPairs];
							r2.NumberFormat = "0.00";
						}

						i += 1;

						// The element's base A value comes from elementInfo, found by the module's
						// element number. Stage, temperature and pressure corrections then
						// multiply it.
						double valueA = ArrayCalculation.elementInfo[MasterData.FindElement(this.tempROData.stage[stageNum].module[ncount].moduleNum)].AValue;
						if (Globals.isDAPC)
						{
							// With DAPC set, the stage A value acts as a percentage per unit of
							// age. Otherwise it is used directly as a multiplier.
							valueA *= (1 - this.tempROData.stage[stageNum].age * RODataHelper.GetROStageAValue(this.tempROData, stageNum) / 100);
						}
						else
						{
							valueA *= RODataHelper.GetROStageAValue(this.tempROData, stageNum);
						}
						// The temperature correction uses the element's coefficient for 25 degrees
						// and below, or its coefficient for above 25.
						if (Globals.Temperature <= 25)
						{
							valueA *= CalcsHelper.AValueTemperature(ArrayCalculation.elementInfo[MasterData.FindElement(this.tempROData.stage[stageNum].module[ncount].moduleNum)].TempeCoefBelow25, Globals.Temperature);
						}
						else if (Globals.Temperature > 25)
						{
							valueA *= CalcsHelper.AValueTemperature(ArrayCalculation.elementInfo[MasterData.FindElement(this.tempROData.stage[stageNum].module[ncount].moduleNum)].TempeCoefAbove25, Globals.Temperature);
						}
						// OP is reused here as the element's mean pressure, which is the feed
						// pressure minus half the pressure drop. This value feeds the pressure
						// correction.
						OP = this.tempROData.stage[stageNum].module[ncount].feedPress - this.tempROData.stage[stageNum].module[ncount].dp / 2;
						valueA *= CalcsHelper.AValueP(ArrayCalculation.elementInfo[MasterData.FindElement(this.tempROData.stage[stageNum].module[ncount].moduleNum)].A_PCoef, 
							ArrayCalculation.elementInfo[MasterData.FindElement (this.tempROData.stage[stageNum].module[ncount].moduleNum)].aPCoefBreak,
							ArrayCalculation.elementInfo[MasterData.FindElement(this.tempROData.stage[stageNum].module[ncount].moduleNum)].NANO_0, (float)OP, Globals.Temperature);
						valueA = valueA * 105 / 1.013 * 100;
						if (numPairs == 2)
						{
							ws.Cells[i, numPairs - 1] = "A-Value, µm/(s-MPa)";
						}
						ws.Cells[i, numPairs] = valueA;

						// From here on, ions holds the permeate composition, which the ion rows,
						// TDS and saturation values below all use.
						Array.Copy(this.tempROData.stage[stageNum].module[ncount].permIons, ions, 34);

						i += 2;

						System.Data.DataTable tblIons = StreamsHelper.GetStreamCompositionForOutput(ions);

						foreach (System.Data.DataRow row in tblIons.Rows)
						{
							// Rows whose Ion name contains "Total" are skipped, so only individual
							// ions take a sheet row.
							if (!row["Ion"].ToString().Contains("Total"))
							{
								ws.Cells[i, numPairs] = row["mg/l"];
								i += 1;
							}
						}
						//permTDS
						float permTDS = GetBankTDS(ions);
						ws.Cells[i, numPairs] = permTDS;

						i += 2;

						//permPH

						pH = this.tempROData.stage[stageNum].module[ncount].permPH;
						ws.Cells[i, numPairs] = pH;

						i += 1;

						//saturation values

						float rec = this.tempROData.stage[stageNum].module[ncount].permFlow / this.tempROData.stage[stageNum].module[ncount].feedFlow * 100;

						System.Collections.ArrayList tmpSaturation = new System.Collections.ArrayList(20);

						try
						{
							// The recovery is truncated to an int before it is passed to the
							// saturation calculation. Any exception from that call is caught and
							// ignored.
							tmpSaturation = Utilities.CalculateSaturation(ions, Globals.Temperature, pH, permTDS, (int)rec);
						}
						catch
						{ }

						// The saturation entries are written in template row order: 10, then 0, 1,
						// 5, 2, 3 and 7, then 4 and 11. Reordering these writes would misplace
						// values.
						ws.Cells[i, numPairs] = (tmpSaturation[10].ToString() == float.NaN.ToString() ? 0f : Utilities.GetValue(tmpSaturation[10]));

						i += 3;

						// The text is cut just before the last '%' and one more character is
						// dropped. For example, "12.3 %" has its '%' at index 5, so Substring(0,
						// 4) gives "12.3".
						valueA = Utilities.GetValue(tmpSaturation[0].ToString().Substring(0, tmpSaturation[0].ToString().LastIndexOf("%") - 1));
						ws.Cells[i, numPairs] = valueA;
						i += 1;

						valueA = Utilities.GetValue(tmpSaturation[1].ToString().Substring(0, tmpSaturation[1].ToString().LastIndexOf("%") - 1));
						ws.Cells[i, numPairs] = valueA;
						i += 1;

						valueA = Utilities.GetValue(tmpSaturation[5].ToString().Substring(0, tmpSaturation[5].ToString().LastIndexOf("%") - 1));
						ws.Cells[i, numPairs] = valueA;
						i += 1;

						valueA = Utilities.GetValue(tmpSaturation[2].ToString().Substring(0, tmpSaturation[2].ToString().LastIndexOf("%") - 1));
						ws.Cells[i, numPairs] = valueA;
						i += 1;

						valueA = Utilities.GetValue(tmpSaturation[3].ToString().Substring(0, tmpSaturation[3].ToString().LastIndexOf("%") - 1));
						ws.Cells[i, numPairs] = valueA;
						i += 1;

						valueA = Utilities.GetValue(tmpSaturation[7].ToString().Substring(0, tmpSaturation[7].ToString().LastIndexOf("%") - 1));
						ws.Cells[i, numPairs] = valueA;
						i += 1;

						ws.Cells[i, numPairs] = (tmpSaturation[4].ToString() == float.NaN.ToString() ? 0f : Utilities.GetValue(tmpSaturation[4]));
						i += 1;

						ws.Cells[i, numPairs] = (tmpSaturation[11].ToString() == float.NaN.ToString() ? 0f : Utilities.GetValue(tmpSaturation[11]));
						i += 1;

						//add empty space
						ws.Cells[i, 1] = "";
						i += 1;
					}
				}
			}
		}

		/// <summary>
		/// Builds the output ion table for the given ions, asks CalculateTDS for a TDS from it
		/// (with argument 2), and converts the result to float.
		/// </summary>
		private float GetBankTDS(double[] ions)
		{
			float tds = 0;
			tds = Utilities.GetValue(Utilities.CalculateTDS(StreamsHelper.GetStreamCompositionForOutput(ions), 2));
			return tds;
		}

		/// <summary>
		/// Groups consecutive stages of a pass into up to six banks of up to six stages.
		/// vesselBanks[bank, slot] holds a 1-based stage number, and 0 means empty. tempROData is
		/// then refreshed from the pass and, when stages are combined, each group is merged into
		/// one stage.
		/// </summary>
		private int[,] CheckMultipleElement(int pass)
		{
			int numBanks = RODataHelper.roData[pass].numBanks;
			int totalNumElements = 0;
			int[,] vesselBanks = new int[6, 6];
			int whichBank = -1;
			int whichPair = 0;

			for (int i = 0; i < numBanks; ++i)
			{
				whichBank += 1;
				whichPair = 0;
				totalNumElements = 0;
				vesselBanks[whichBank, whichPair] = i + 1;
				totalNumElements += RODataHelper.roData[pass].stage[i].numElements;

				for (int j = i + 1; j < numBanks; ++j)
				{
					// A stage joins the current group only if the previous stage has the same
					// vessel count and back pressure, and neither stage has a non-zero interstage
					// pressure drop.
					if (RODataHelper.roData[pass].stage[i].numVessels != RODataHelper.roData[pass].stage[j].numVessels || RODataHelper.roData[pass].stage[i].interStageDP != 0 || RODataHelper.roData[pass].stage[j].interStageDP != 0 || RODataHelper.roData[pass].stage[i].backPress != RODataHelper.roData[pass].stage[j].backPress)
					{
						break;
					}
					totalNumElements += RODataHelper.roData[pass].stage[j].numElements;
					// For example, stages with 4, 3 and 3 elements give group 0 = [1, 2] (7
					// elements). Adding stage 3 would make 10, which is over 8, so stage 3 starts
					// group 1.
					if (totalNumElements > 8)
					{
						break;
					}
					else
					{
						// Advancing i here makes the next comparison use the stage just added, and
						// makes the outer loop skip the stages already grouped.
						i += 1;
						whichPair += 1;
						vesselBanks[whichBank, whichPair] = j + 1;
					}
				}
			}

			// tempROData is refreshed from the pass on every call, so a merge from an earlier pass
			// does not carry over.
			CopyArrayData(RODataHelper.roData[pass], ref this.tempROData);

			if (!Globals.isCombineStages)
			{
				return vesselBanks;
			}

			int x = 0;

			// Group p merges into stage index p. The group's first stage is moved to index p
			// before later stages are appended.
			for (int p = 0; p < 6; ++p)
			{
				whichPair = 0;
				x = p;

				if (p > 0)
				{
					// Groups are filled in order, so the first empty group after group 0 ends the
					// merge.
					if (vesselBanks[p, whichPair] == 0)
					{
						break;
					}
				}

				// A group's first stage is moved down to index p only when it sits at a higher
				// index. In the 4, 3, 3 example, stage 3 (index 2) is copied to index 1.
				if (vesselBanks[p, 0] - 1 > p)
				{
					CopyStageData(RODataHelper.roData[pass], vesselBanks[p, 0] - 1, ref this.tempROData, p);
				}

				for (int k = 0; k < 5; ++k)
				{

					// Stage numbers rise within a group, so a slot of 0 ends it. Each appended
					// stage removes one bank from tempROData.numBanks.
					if (vesselBanks[p, k + 1] > vesselBanks[p, k])
					{
						this.tempROData.numBanks -= 1;
						int ncount = 0;

						int sm = vesselBanks[p, k + 1] - 1;
						// The appended stage's modules are written from the merged stage's current
						// element count onward. In the example, stage 2's three modules fill slots
						// 4–6 after stage 1's four.
						int sn = this.tempROData.stage[x].numElements + RODataHelper.roData[pass].stage[sm].numElements;

						for (int e = this.tempROData.stage[x].numElements; e < sn; ++e)
						{

							this.tempROData.stage[x].module[e].beta = RODataHelper.roData[pass].stage[sm].module[ncount].beta;
							this.tempROData.stage[x].module[e].concAlkalinity = RODataHelper.roData[pass].stage[sm].module[ncount].concAlkalinity;
							Array.Copy(RODataHelper.roData[pass].stage[sm].module[ncount].concIons, this.tempROData.stage[x].module[e].concIons, 34);
							this.tempROData.stage[x].module[e].concPH = RODataHelper.roData[pass].stage[sm].module[ncount].concPH;
							this.tempROData.stage[x].module[e].dp = RODataHelper.roData[pass].stage[sm].module[ncount].dp;
							this.tempROData.stage[x].module[e].feedAlkalinity = RODataHelper.roData[pass].stage[sm].module[ncount].feedAlkalinity;
							this.tempROData.stage[x].module[e].feedFlow = RODataHelper.roData[pass].stage[sm].module[ncount].feedFlow;
							Array.Copy(RODataHelper.roData[pass].stage[sm].module[ncount].feedIons, this.tempROData.stage[x].module[e].feedIons, 34);
							this.tempROData.stage[x].module[e].feedPH = RODataHelper.roData[pass].stage[sm].module[ncount].feedPH;
							this.tempROData.stage[x].module[e].feedPress = RODataHelper.roData[pass].stage[sm].module[ncount].feedPress;
							this.tempROData.stage[x].module[e].flux = RODataHelper.roData[pass].stage[sm].module[ncount].flux;
							this.tempROData.stage[x].module[e].moduleNum = RODataHelper.roData[pass].stage[sm].module[ncount].moduleNum;
							this.tempROData.stage[x].module[e].netPress = RODataHelper.roData[pass].stage[sm].module[ncount].netPress;
							this.tempROData.stage[x].module[e].permAlkalinity = RODataHelper.roData[pass].stage[sm].module[ncount].permAlkalinity;
							this.tempROData.stage[x].module[e].permFlow = RODataHelper.roData[pass].stage[sm].module[ncount].permFlow;
							Array.Copy(RODataHelper.roData[pass].stage[sm].module[ncount].permIons, this.tempROData.stage[x].module[e].permIons, 34);
							this.tempROData.stage[x].module[e].permPH = RODataHelper.roData[pass].stage[sm].module[ncount].permPH;
							this.tempROData.stage[x].module[e].permTDS = RODataHelper.roData[pass].stage[sm].module[ncount].permTDS;

							ncount += 1;
						}
						// Only the modules and the element count grow. The other stage-level
						// fields of the merged stage stay those of the group's first stage.
						this.tempROData.stage[x].numElements += this.tempROData.stage[sm + 1 - 1].numElements;
					}
					else
					{
						break;
					}
				}
			}
			return vesselBanks;
		}

		/// <summary>
		/// Copies the top-level fields and then each stage by index into destination's existing
		/// arrays. Destination must already hold at least as many stages, with ion and module
		/// arrays allocated.
		/// </summary>
		private void CopyArrayData(ROData source, ref ROData destination)
		{
			destination.concStreamID = source.concStreamID;
			destination.feedPress = source.feedPress;
			destination.feedStreamID = source.feedStreamID;
			destination.fluxDecline = source.fluxDecline;
			destination.numBanks = source.numBanks;
			destination.permFlow = source.permFlow;
			destination.permStreamID = source.permStreamID;
			destination.recovery = source.recovery;

			for (int x = 0; x < source.stage.Length; ++x)
			{
				CopyStageData(source, x, ref destination, x);
			}
		}

		/// <summary>
		/// Copies one stage of source into a stage of destination's existing arrays, at the same
		/// index or another.
		/// </summary>
		private void CopyStageData(ROData source, int from, ref ROData destination, int to)
		{
			destination.stage[to].age = source.stage[from].age;
			destination.stage[to].aValue = source.stage[from].aValue;
			destination.stage[to].backPress = source.stage[from].backPress;
			destination.stage[to].boost = source.stage[from].boost;
			destination.stage[to].concFlow = source.stage[from].concFlow;
			Array.Copy(source.stage[from].concIons, destination.stage[to].concIons, 34);
			destination.stage[to].concPress = source.stage[from].concPress;
			destination.stage[to].dp = source.stage[from].dp;
			destination.stage[to].bValue = source.stage[from].bValue;
			destination.stage[to].elementID = source.stage[from].elementID;
			destination.stage[to].feedFlow = source.stage[from].feedFlow;
			Array.Copy(source.stage[from].feedIons, destination.stage[to].feedIons, 34);
			destination.stage[to].feedPress = source.stage[from].feedPress;

			// Every module slot of the source stage is copied, not only the first numElements, so
			// the destination stage needs at least as many module slots.
			for (int y = 0; y < source.stage[from].module.Length; ++y)
			{
				destination.stage[to].module[y].beta = source.stage[from].module[y].beta;
				destination.stage[to].module[y].concAlkalinity = source.stage[from].module[y].concAlkalinity;
				Array.Copy(source.stage[from].module[y].concIons, destination.stage[to].module[y].concIons, 34);
				destination.stage[to].module[y].concPH = source.stage[from].module[y].concPH;
				destination.stage[to].module[y].dp = source.stage[from].module[y].dp;
				destination.stage[to].module[y].feedAlkalinity = source.stage[from].module[y].feedAlkalinity;
				destination.stage[to].module[y].feedFlow = source.stage[from].module[y].feedFlow;
				Array.Copy(source.stage[from].module[y].feedIons, destination.stage[to].module[y].feedIons, 34);
				destination.stage[to].module[y].feedPH = source.stage[from].module[y].feedPH;
				destination.stage[to].module[y].feedPress = source.stage[from].module[y].feedPress;
				destination.stage[to].module[y].flux = source.stage[from].module[y].flux;
				destination.stage[to].module[y].netPress = source.stage[from].module[y].netPress;
				destination.stage[to].module[y].permAlkalinity = source.stage[from].module[y].permAlkalinity;
				destination.stage[to].module[y].permFlow = source.stage[from].module[y].permFlow;
				Array.Copy(source.stage[from].module[y].permIons, destination.stage[to].module[y].permIons, 34);
				destination.stage[to].module[y].permPH = source.stage[from].module[y].permPH;
				destination.stage[to].module[y].permTDS = source.stage[from].module[y].permTDS;
				destination.stage[to].module[y].moduleNum = source.stage[from].module[y].moduleNum;
			}

			destination.stage[to].numElements = source.stage[from].numElements;
			destination.stage[to].numVessels = source.stage[from].numVessels;
			destination.stage[to].permFlow = source.stage[from].permFlow;
			Array.Copy(source.stage[from].permIons, destination.stage[to].permIons, 34);
		}
	}
}
