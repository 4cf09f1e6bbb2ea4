/*
 * Fills the pump section of an Excel report worksheet from RO pass results and the pump, ERD and
 * element tables. ProcessPumpSection writes rows for feed flow, suction pressure, discharge
 * pressure, combined efficiency and power, one column per pumped pass: column 5 for the first
 * pump, 6 and 7 for interstage pumps. It then writes booster blocks for the work exchanger and for
 * boosted banks, deletes unused template rows and writes the total power. Power comes from
 * CalculateHP, which reads FlowPass1, FlowPass2 or FlowPass3. FlowPass1 is set in
 * ProcessPumpSection and the other two in CalculateEfficiency, so each must be set before its
 * CalculateHP call.
 */
using System;
using Excel9;
using System.Windows.Forms; 
using System.Data;
using AppUI.Data;
using AppUI.Utility;
 

namespace AppUI
{
    partial class ExcelReport
    {
        /// <summary>
        /// Moves row down one line per quantity and relies on fixed worksheet rows: without a work
        /// exchanger, rows 47 to 52 are deleted by number, and unused booster rows are cut up to
        /// row 82. total collects every power written, and delrow ends as the row of the total
        /// line.
        /// </summary>
        private void ProcessPumpSection(Worksheet ws, int row)
        {
            // Set once any bank from the second on has a non-zero boost in element column 11;
            // while it stays false, every booster row is deleted at the end.
            bool foundLocator = false;			//cases where passes are all zero 

            Range rng;
            double total = 0;
            double pumpEff = 0;
            // dval keeps the pass-1 feed flow in internal units before the work-exchanger branch
            // may overwrite FlowPass1; the work-exchanger booster block uses the difference of the
            // two.
            double TDS2 = 0; double ratio2 = 0; double densify2 = 0; double dval = 0;
            // Column 4 holds the unit text and columns 5 onward one value per pumped pass; each
            // following row repeats this layout.
            ws.Cells[row, 4] = flowUnit;
            // Feed-flow correction used throughout: weight percent solute of the stage feed,
            // density at the global temperature, then flow / density / (1 − TDS/100). For example,
            // 3.5 % and density 1.02 turn 100 into 100 / 1.02 / 0.965 ≈ 101.6.
            TDS2 = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStageFeedIons(RODataHelper.roData[0], 0)));
            densify2 = Chemistry.DensityFromMolal(TDS2, Globals.Temperature);
            pumpEff = RODataHelper.GetROStageFeedFlow(RODataHelper.roData[0], 0);
            pumpEff = pumpEff / densify2 / (1 - 0.01f * TDS2);
            // FlowPass1 holds the corrected flow in internal units; CalculateHP for the first pump
            // converts it with unit code 13.
            FlowPass1 = pumpEff;
            dval = pumpEff;
            pumpEff = UnitHelper.ToExtFlow(pumpEff, UnitHelper.FlowUnit);
            ws.Cells[row, 5] = pumpEff;

            // With a work exchanger, the first pump's flow comes from work-exchanger row 7, plus
            // row 15 when the ERD location is 2. The result replaces FlowPass1 and is converted
            // again to the display unit for column 5. Rows are read by index, so the table needs
            // at least 8 rows, or 16 for location 2.
            if (FlowsheetData.isERI)
            {
                int erdlocation = 0;
                // An empty locator table leaves location 0, which takes the single-row branch.
                if (WinflowsData.ERDLocator.Rows.Count > 0)
                    erdlocation = Convert.ToInt32(WinflowsData.ERDLocator.Rows[0][0]);
                if (erdlocation == 2)
                {
                    if (WinflowsData.WorkExchanger.Rows.Count > 0)
                    {
                        pumpEff = UnitHelper.ToExtFlow(Convert.ToDouble(WinflowsData.WorkExchanger.Rows[7]["Value"]), 13) + UnitHelper.ToExtFlow(Convert.ToDouble(WinflowsData.WorkExchanger.Rows[15]["Value"]), 13);
                        FlowPass1 = pumpEff;
                        ws.Cells[row, 5] = UnitHelper.ToExtFlow(pumpEff, UnitHelper.FlowUnit);
                    }
                }
                else
                {
                    if (WinflowsData.WorkExchanger.Rows.Count > 0)
                    {
                        pumpEff = UnitHelper.ToExtFlow(Convert.ToDouble(WinflowsData.WorkExchanger.Rows[7]["Value"]), 13);
                        FlowPass1 = pumpEff;
                        ws.Cells[row, 5] = UnitHelper.ToExtFlow(pumpEff, UnitHelper.FlowUnit);
                    }
                }
            }
            // Interstage columns are written only when an interstage pump exists; column 7 also
            // needs a three-pass layout and a pre-product pump.
            if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage || FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
            {
                if (FlowsheetData.isInterPump)
                {
                    TDS2 = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStageFeedIons(RODataHelper.roData[1], 0)));
                    densify2 = Chemistry.DensityFromMolal(TDS2, Globals.Temperature);
                    pumpEff = RODataHelper.GetROStageFeedFlow(RODataHelper.roData[1], 0);
                    pumpEff = pumpEff / densify2 / (1 - 0.01f * TDS2);
                    pumpEff = UnitHelper.ToExtFlow(pumpEff, UnitHelper.FlowUnit);
                    ws.Cells[row, 6] = pumpEff;

                    if (FlowsheetData.isThreePassInter || FlowsheetData.isThreePass)
                    {
                        if (FlowsheetData.isPreProductPump)
                        {
                            TDS2 = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStageFeedIons(RODataHelper.roData[2], 0)));
                            densify2 = Chemistry.DensityFromMolal(TDS2, Globals.Temperature);
                            pumpEff = RODataHelper.GetROStageFeedFlow(RODataHelper.roData[2], 0);
                            pumpEff = pumpEff / densify2 / (1 - 0.01f * TDS2);
                            pumpEff = UnitHelper.ToExtFlow(pumpEff, UnitHelper.FlowUnit);
                            ws.Cells[row, 7] = pumpEff;
                        }
                    }
                }
            }
            // Suction pressure row: the first pump's inlet pressure comes from the pump row with
            // key 1.
            row++;
            ws.Cells[row, 4] = pressUnit;
            if (WinflowsData.Pump.Rows.Count > 0)
            {
                total = Utilities.GetValue(WinflowsData.Pump.Rows.Find(1)["InletPress"]);
                total = UnitHelper.ToExtPres(total, UnitHelper.PresUnit);
                ws.Cells[row, 5] = total;
            }
            // For interstage pumps, the suction is the lowest back pressure among the previous
            // pass's banks, compared after unit conversion. Bank 0 seeds the minimum, so the
            // loop's first step changes nothing. These cells are written as text with two
            // decimals, and NaN shows as 0.00.
            if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage || FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
            {
                if (FlowsheetData.isInterPump)
                {
                    double mapres = 0;			// Lowest permeate press (back press)
                    double lowmap = 0;
                    int imod;
                    imod = RODataHelper.GetRONumBanks(RODataHelper.roData[0]);

                    lowmap = UnitHelper.ToExtPres(RODataHelper.GetROStageBackPress(RODataHelper.roData[0], 0), UnitHelper.PresUnit);
                    for (int i = 0; i < imod; i++)
                    {
                        mapres = UnitHelper.ToExtPres(RODataHelper.GetROStageBackPress(RODataHelper.roData[0], i), UnitHelper.PresUnit);
                        if (mapres < lowmap) lowmap = mapres;
                    }
                    total = lowmap;
                    if (double.IsNaN(total))
                        total = 0.0;

                    ws.Cells[row, 6] = total.ToString("0.00");
                    if (FlowsheetData.isThreePassInter || FlowsheetData.isThreePass)
                    {
                        if (FlowsheetData.isPreProductPump)
                        {
                            imod = RODataHelper.GetRONumBanks(RODataHelper.roData[1]);

                            lowmap = UnitHelper.ToExtPres(RODataHelper.GetROStageBackPress(RODataHelper.roData[1], 0), UnitHelper.PresUnit);
                            for (int i = 0; i < imod; i++)
                            {
                                mapres = UnitHelper.ToExtPres(RODataHelper.GetROStageBackPress(RODataHelper.roData[1], i), UnitHelper.PresUnit);
                                if (mapres < lowmap) lowmap = mapres;
                            }
                            total = lowmap;
                            if (double.IsNaN(total))
                                total = 0.0;

                            ws.Cells[row, 7] = total.ToString("0.00");
                        }
                    }
                }
            }
            // Discharge pressure row. The pump table's discharge pressure is used only for a
            // single-stage flowsheet with the discharge-pressure option; otherwise the first
            // pass's feed pressure is used.
            row++;
            ws.Cells[row, 4] = pressUnit;
            if ((Globals.isPumpDischargePressure) && (FlowsheetData.isSingleStage))
            {
                if (WinflowsData.Pump.Rows.Count > 0)
                {
                    pumpEff = Utilities.GetValue(WinflowsData.Pump.Rows.Find(1)["DischargePress"]);
                    pumpEff = UnitHelper.ToExtPres(pumpEff, UnitHelper.PresUnit);
                }
            }
            else
            {
                pumpEff = RODataHelper.GetROStageFeedPress(RODataHelper.roData[0], 0);
                pumpEff = UnitHelper.ToExtPres(pumpEff, UnitHelper.PresUnit);
            }
            // When the turbo is on stage 1, its boost is taken off the discharge shown and added
            // to the suction at the press line below, so the first pump's head excludes the boost.
            double turboboost = 0;
            if (FlowsheetData.isTurbo && Globals.TurboOnStage == 1)
            {
                turboboost = Globals.TurboBoostPressure;
                pumpEff = pumpEff - UnitHelper.ToExtPres(turboboost, UnitHelper.PresUnit);
            }
            ws.Cells[row, 5] = pumpEff;
            if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage || FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
            {
                if (FlowsheetData.isInterPump)
                {
                    pumpEff = RODataHelper.GetROStageFeedPress(RODataHelper.roData[1], 0);
                    pumpEff = UnitHelper.ToExtPres(pumpEff, UnitHelper.PresUnit);
                    ws.Cells[row, 6] = pumpEff;

                    if (FlowsheetData.isThreePassInter || FlowsheetData.isThreePass)
                    {
                        if (FlowsheetData.isPreProductPump)
                        {
                            pumpEff = RODataHelper.GetROStageFeedPress(RODataHelper.roData[2], 0); 
                            pumpEff = UnitHelper.ToExtPres(pumpEff, UnitHelper.PresUnit); 
                            ws.Cells[row, 7] = pumpEff;
                        }
                    }
                }
            }
           
            row++;
            // The defaults 96 and 97 are overwritten by the pump row's motor and VFD values for
            // the first pump, whatever its auto setting.
            float eff = 0, efficiency = 0, hpCons1 = 0, mrot = 96, vfdeff = 97, press = 0;
            DataRow drd = WinflowsData.Pump.Rows.Find(1);
            efficiency = Utilities.GetValue(drd["Efficiency"]);
            mrot = Utilities.GetValue(drd["MotorEff"]);
            vfdeff = Utilities.GetValue(drd["VFDEff"]);
            press = Utilities.GetValue(WinflowsData.Pump.Rows.Find(1)["InletPress"]) + Convert.ToSingle(turboboost);
            // press is the suction side. CalculateHP subtracts it from the first pass's feed
            // pressure to get the head, and its result, power in the report's unit, goes on the
            // power row.
            eff = this.CalculateHP(1, efficiency, mrot, vfdeff, press, ref hpCons1);
            // The three percentages multiply to 10000 times a percent: 80 × 96 × 97 = 744960,
            // shown as 74.496.
            efficiency = efficiency * mrot * vfdeff;
            ws.Cells[row, 4] = "%";
            ws.Cells[row, 5] = efficiency / 10000f;
            row++;
            ws.Cells[row, 4] = UnitHelper.GetUnitName(5, UnitHelper.PowerUnit);
            ws.Cells[row, 5] = eff;
            total = eff;

            if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage || FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
            {
                if (FlowsheetData.isInterPump)
                {
                    efficiency = 0; hpCons1 = 0; eff = 0;

                    // CalculateEfficiency returns the same scaled product and the power; row - 1
                    // is the efficiency row written above.
                    this.CalculateEfficiency(2, ref efficiency, ref eff, ref hpCons1);
                    ws.Cells[row - 1, 6] = efficiency / 10000f;
                    ws.Cells[row, 6] = eff;
                    total = total + eff;

                    if (FlowsheetData.isThreePassInter || FlowsheetData.isThreePass)
                    {
                        if (FlowsheetData.isPreProductPump)
                        {
                            efficiency = 0; hpCons1 = 0;
                            this.CalculateEfficiency(3, ref efficiency, ref eff, ref hpCons1);
                            ws.Cells[row - 1, 7] = efficiency / 10000f;
                            ws.Cells[row, 7] = eff;
                            total = total + eff;
                        }
                    }
                }
            }

            int delrow = 0;
            // Any flowsheet that is not single-stage, two-stage or two-pass is treated as three
            // passes.
            int numstages = FlowsheetData.isSingleStage ? 1 : (FlowsheetData.isTwoStage || FlowsheetData.isTwoPass ? 2 : 3);
            int maxBanks = 0;
            Range range;
            for (int index = 0; index < numstages; index++)
            {
                int start = 0, pos = 0;
                double tds = 0, volPb = 0, pheadPerm = 0, energy = 0;
                int numBanks = RODataHelper.roData[index].numBanks;
                if (numBanks > maxBanks)
                    maxBanks = numBanks;
                // pos shifts each pass's booster values one column right of the previous pass,
                // starting at column 5.
                if (index == 1)
                    pos = 1;
                else if (index == 2)
                    pos = 2;

                // Skips the three rows between the total-power lines and the first booster block;
                // every pass uses the same rows, in its own column.
                if (index == 0)
                    row += 3;
                start = row;

                Range range1 = null;
                // Without a work exchanger, the first pass deletes template rows 47 to 52 outright
                // and fixes delrow at 47. With one, delrow points just past the four lines of the
                // work-exchanger block. delrow is the base from which unused booster rows are cut
                // later.
                if (!FlowsheetData.isERI && index == 0)
                {
                    range1 = ws.get_Range(ws.Cells[47, 1], ws.Cells[52, 1]).EntireRow;
                    range1.Delete(XlDeleteShiftDirection.xlShiftUp);
                    delrow = 47;
                }
                else if (FlowsheetData.isERI && index == 0)
                {
                    delrow = start + 4;
                }
                if (index != 0 && FlowsheetData.isERI)
                    start = start + 6;					// all positions including hydraulic grid block

                if (FlowsheetData.isERI && index == 0)
                {
                    int erdlocation = 0;
                    if (WinflowsData.ERDLocator.Rows.Count > 0)
                        erdlocation = Convert.ToInt32(WinflowsData.ERDLocator.Rows[0][0]);
                    // The booster flow is the pass-1 feed flow minus the work-exchanger flow, both
                    // in the display unit, and is also kept in MainFeedFlow. Its power is
                    // work-exchanger row 28 as stored, added to total with no unit conversion.
                    // start + 3 after the last line leaves two blank rows, so each block spans six
                    // rows.
                    if (WinflowsData.WorkExchanger.Rows.Count > 0)
                    {
                        double pincr = 0;
                        ws.Cells[start, 2] = "Feed Flow";
                        ws.Cells[start, 4] = flowUnit;
                        tds = (UnitHelper.ToExtFlow(dval, UnitHelper.FlowUnit) - UnitHelper.ToExtFlow(FlowPass1, UnitHelper.FlowUnit));
                        ws.Cells[start, pos + 5] = tds;
                        MainFeedFlow = tds;
                        start++;
                        ws.Cells[start, 2] = "Pressure Increase";
                        ws.Cells[start, 4] = pressUnit;
                        pincr = UnitHelper.ToExtPres(Globals.BoosterPressIncrease, UnitHelper.PresUnit);
                        ws.Cells[start, pos + 5] = pincr;
                        start++;
                        ws.Cells[start, 2] = "Efficiency";
                        ws.Cells[start, 4] = "%";
                        ws.Cells[start, pos + 5] = Globals.BoosterEfficiency; 
                        start++;
                        ws.Cells[start, 2] = "Power";
                        ws.Cells[start, 4] = UnitHelper.GetUnitName(5, UnitHelper.PowerUnit);
                        ws.Cells[start, pos + 5] = Convert.ToDouble(WinflowsData.WorkExchanger.Rows[28]["Value"]);
                        total = total + Convert.ToDouble(WinflowsData.WorkExchanger.Rows[28]["Value"]);
                        start = start + 3;
                    }
                }
                // Bank 0 never gets a booster block. A block is written only when the element row
                // keyed by pass and bank (both 1-based) has a non-zero column 11. start advances
                // only then, so blocks stack without gaps for skipped banks.
                for (int i = 0; i < numBanks; i++)
                {
                    if (i != 0)
                    {

                        DataRow drow = null;

                        drow = WinflowsData.ROElementData.Rows.Find(new object[] { index + 1, i + 1 });
                        if (drow != null && drow[11] != DBNull.Value && Convert.ToDouble(drow[11]) != 0)
                        {
                            foundLocator = true;
                            TDS2 = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStageFeedIons(RODataHelper.roData[index], i)));
                            densify2 = Chemistry.DensityFromMolal(TDS2, Globals.Temperature);
                            pumpEff = RODataHelper.GetROStageFeedFlow(RODataHelper.roData[index], i);
                            pumpEff = pumpEff / densify2 / (1 - 0.01f * TDS2);
                            ratio2 = pumpEff;
                            pumpEff = UnitHelper.ToExtFlow(pumpEff, UnitHelper.FlowUnit);
                            tds = pumpEff;
                            ws.Cells[start, 2] = "Feed Flow";
                            ws.Cells[start, 4] = flowUnit;
                            ws.Cells[start, pos + 5] = pumpEff;

                            start++;
                            ws.Cells[start, 2] = "Pressure Increase";
                            ws.Cells[start, 4] = pressUnit;
                            efficiency = 0;
                            // The pressure increase and efficiency come from the first element row
                            // matching this pass and bank. A boosted bank with zero efficiency
                            // gets "70" written back into column 13 of the shared table, so later
                            // readers see 70 too.
                            foreach (DataRow elementRow in WinflowsData.ROElementData.Rows)
                            {
                                if (Convert.ToInt64(elementRow[0]) == index + 1 && Convert.ToInt64(elementRow[1]) == i + 1)
                                {
                                    if (elementRow[11] != DBNull.Value)
                                        pheadPerm = Convert.ToDouble(elementRow[11]);
                                    if (Utilities.GetValue(elementRow["PressureBoost"]) > 0 && Utilities.GetValue(elementRow[13]) == 0)
                                    {
                                        elementRow[13] = "70";
                                        efficiency = Convert.ToSingle(elementRow[13]);
                                        break;
                                    }
                                    efficiency = Utilities.GetValue(elementRow[13]);
                                    break;
                                }
                            }
                            // volPb is in display pressure units while ratio2 is still internal
                            // flow. Power = 100 × pressure × flow / (efficiency / 100); for
                            // example, at 70 %, 100 × 5 × 20 / 0.7 ≈ 14286 before ToExtPower. A
                            // zero efficiency gives infinity.
                            volPb = UnitHelper.ToExtPres(pheadPerm, UnitHelper.PresUnit);
                            ws.Cells[start, pos + 5] = volPb;
                            start++;
                            ws.Cells[start, 2] = "Efficiency";
                            ws.Cells[start, 4] = "%";
                            ws.Cells[start, pos + 5] = efficiency;
                            start++;
                            ws.Cells[start, 2] = "Power";
                            ws.Cells[start, 4] = UnitHelper.GetUnitName(5, UnitHelper.PowerUnit);
                            energy = 0;
                            efficiency = efficiency / 100;
                            energy = 100 * volPb * ratio2 / efficiency;
                            energy = UnitHelper.ToExtPower(energy, UnitHelper.PowerUnit);
                            ws.Cells[start, pos + 5] = energy;
                            total = total + energy;
                            start = start + 3;
                        }
                    }
                }

            }
            range = null;
            // Cuts the booster rows no pass needs, up to row 82. Each bank past the first keeps
            // one six-row block, and the total line sits two rows after the last kept block. For
            // example, maxBanks 3 keeps 12 rows, deletes from delrow + 12 and writes the total at
            // delrow + 14. Only 1 to 5 banks have a branch; with more, nothing is deleted and
            // delrow stays.
            if (maxBanks == 1 || !foundLocator)
            {
                range = ws.get_Range(ws.Cells[delrow, 1], ws.Cells[82, 1]).EntireRow;
                range.Delete(XlDeleteShiftDirection.xlShiftUp);
                delrow += 2;
            }
            else if (maxBanks == 2)
            {
                range = ws.get_Range(ws.Cells[delrow + 6, 1], ws.Cells[82, 1]).EntireRow;
                range.Delete(XlDeleteShiftDirection.xlShiftUp);
                delrow += 8;
            }
            else if (maxBanks == 3)
            {
                range = ws.get_Range(ws.Cells[delrow + 12, 1], ws.Cells[82, 1]).EntireRow;
                range.Delete(XlDeleteShiftDirection.xlShiftUp);
                delrow += 14;
            }
            else if (maxBanks == 4)
            {
                range = ws.get_Range(ws.Cells[delrow + 18, 1], ws.Cells[82, 1]).EntireRow;
                range.Delete(XlDeleteShiftDirection.xlShiftUp);
                delrow += 20;
            }
            else if (maxBanks == 5)
            {
                range = ws.get_Range(ws.Cells[delrow + 24, 1], ws.Cells[82, 1]).EntireRow;
                range.Delete(XlDeleteShiftDirection.xlShiftUp);
                delrow += 26;
            }
            // The total covers the first pump, interstage pumps, the work-exchanger booster and
            // every bank booster.
            ws.Cells[delrow, 1] = "Total Power Consumption";
            rng = ws.get_Range(ws.Cells[delrow, 1], ws.Cells[delrow, 1]);
            rng.Font.Bold = true;
            ws.Cells[delrow, 4] = UnitHelper.GetUnitName(5, UnitHelper.PowerUnit);
            ws.Cells[delrow, 5] = total;


            // Keeps, in a field of the class, the row four below the total line.
            RowAfterPumpSection = delrow + 4;

            // Pass columns the flowsheet lacks are removed by deleting the named cells pdPass22
            // and pdPass32 and shifting the cells on their right to the left.
            if (FlowsheetData.isSingleStage)
            {
                rng = ws.get_Range("pdPass22", "pdPass22");
                rng.Delete(XlDeleteShiftDirection.xlShiftToLeft);
                rng = ws.get_Range("pdPass32", "pdPass32");
                rng.Delete(XlDeleteShiftDirection.xlShiftToLeft);
            }
            if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage)
            {
                rng = ws.get_Range("pdPass32", "pdPass32");
                rng.Delete(XlDeleteShiftDirection.xlShiftToLeft);
            }

        }

        /// <summary>
        /// Calculates pump efficiency and power for pass 2 (type 2) or pass 3 (type 3). It stores
        /// the corrected feed flow in FlowPass2 or FlowPass3 before calling CalculateHP, which
        /// reads those fields. The pump efficiency is the pump table's, as the pump dialog shows it;
        /// when the pump is set to auto, the motor and VFD efficiencies stay at 96 and 97.
        /// </summary>
        private void CalculateEfficiency(int type, ref float efficiency, ref float hp, ref float energyConsumed)
        {
            // Applies the same feed-flow correction as the report to the first bank of roData[type
            // - 1]. A type other than 2 or 3 leaves both FlowPass fields untouched and the head at
            // 0.
            float TDS2 = 0, densify2 = 0, ratio2 = 0;
            float mrot = 96, vfdeff = 97;
            TDS2 = (float)Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStageFeedIons(RODataHelper.roData[type - 1], 0)));
            densify2 = (float)Chemistry.DensityFromMolal(TDS2, Globals.Temperature);
            ratio2 = RODataHelper.GetROStageFeedFlow(RODataHelper.roData[type - 1], 0);
            ratio2 = ratio2 / densify2 / (1f - 0.01f * TDS2);
            if (type == 2)
                FlowPass2 = ratio2;
            else if (type == 3)
                FlowPass3 = ratio2;
            // The pump row is looked up by a key equal to type.
            DataRow drd = WinflowsData.Pump.Rows.Find(type);
            efficiency = Utilities.GetValue(drd["Efficiency"]);
            if (!Convert.ToBoolean(drd["isAuto"]))
            {
                mrot = Utilities.GetValue(drd["MotorEff"]);
                vfdeff = Utilities.GetValue(drd["VFDEff"]);
            }
            float mapres = 0; double lowmap = 0; double maphigh;
            int imod;
            // The pump head is the feed pressure of this pass minus the lowest back pressure of
            // the previous pass. Both lowmap and the feed pressure are in internal units.
            if (type == 2)			// calculate interstage pressure
            {
                // Bank 0 seeds the minimum, so a zero bank count still gives bank 0's back
                // pressure.
                imod = RODataHelper.GetRONumBanks(RODataHelper.roData[0]);
                lowmap = RODataHelper.GetROStageBackPress(RODataHelper.roData[0], 0);
                for (int i = 0; i < imod; i++)
                {
                    maphigh = RODataHelper.GetROStageBackPress(RODataHelper.roData[0], i);
                    if (maphigh < lowmap) lowmap = maphigh;
                }
                mapres = RODataHelper.GetROStageFeedPress(RODataHelper.roData[1], 0) - Convert.ToSingle(lowmap);
            }
            if (type == 3)
            {
                imod = RODataHelper.GetRONumBanks(RODataHelper.roData[1]);
                lowmap = RODataHelper.GetROStageBackPress(RODataHelper.roData[1], 0);
                for (int i = 0; i < imod; i++)
                {
                    maphigh = RODataHelper.GetROStageBackPress(RODataHelper.roData[1], i);
                    if (maphigh < lowmap) lowmap = maphigh;
                }
                mapres = RODataHelper.GetROStageFeedPress(RODataHelper.roData[2], 0) - Convert.ToSingle(lowmap);
            }

            energyConsumed = 0;
            // efficiency still holds the plain pump percentage here, because the product is formed
            // only on the next line.
            hp = this.CalculateHP(type, (float)efficiency, mrot, vfdeff, mapres, ref energyConsumed);
            // efficiency leaves as the scaled product, for example 75 × 96 × 97 = 698400, which
            // the report divides by 10000 to show 69.84.
            efficiency = efficiency * mrot * vfdeff;
        }

        /// <summary>
        /// Returns pump power in the report's power unit and sets energyConsumed to power per
        /// permeate flow. For type 1, deltaPressure arrives as the suction pressure and becomes the
        /// head here; for 2 and 3, it is already the head. Flow comes from FlowPass1, 2 or 3
        /// converted with unit code 13. Any other type leaves flow and power at 0 but still indexes
        /// roData[type - 1].
        /// </summary>
        private float CalculateHP(int type, float pumpEfficiency, float motorEff, float vfdEff, float deltaPressure, ref float energyConsumed)
        {
            float flow1 = 0, tdx = 0, dens = 0, basedens = 0, outres = 0, ratio = 0, press = 0;
            if (type == 1)
            {
                press = RODataHelper.GetROStageFeedPress(RODataHelper.roData[type - 1], 0);
                deltaPressure = press - deltaPressure;
                flow1 = Convert.ToSingle(UnitHelper.ToExtFlow(FlowPass1, 13));
            }
            else if (type == 2)
            {
                flow1 = Convert.ToSingle(UnitHelper.ToExtFlow(FlowPass2, 13));
            }
            else if (type == 3)
            {
                flow1 = Convert.ToSingle(UnitHelper.ToExtFlow(FlowPass3, 13));
            }
            // The head is converted with unit code 9, and the efficiencies go from percents to
            // fractions before outres = 100 × head × flow / product. For example, 80, 96 and 97
            // give 0.74496, and head 10 with flow 50 gives 50000 / 0.74496 ≈ 67118. A zero
            // efficiency makes the float division return infinity.
            deltaPressure = (float)UnitHelper.ToExtPres(deltaPressure, 9);
            pumpEfficiency = pumpEfficiency / 100.0f;
            motorEff = motorEff / 100.0f;
            vfdEff = vfdEff / 100.0f;
            outres = 100 * deltaPressure * flow1 / (pumpEfficiency * motorEff * vfdEff);
            // The divisor is the pass's permeate flow, corrected with the first bank's permeate
            // TDS and density the same way as feed flows. energyConsumed = outres / (that × 3600)
            // is taken before the unit conversion; a zero permeate flow gives infinity or NaN.
            tdx = (float)Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStagePermIons(RODataHelper.roData[type - 1], 0)));
            dens = (float)Chemistry.DensityFromMolal(tdx, Globals.Temperature);
            ratio = RODataHelper.GetROPermFlow(RODataHelper.roData[type - 1]);
            ratio = ratio / dens / (1f - 0.01f * tdx);
            basedens = ratio;
            energyConsumed = outres / (basedens * 3600);
            return (float)UnitHelper.ToExtPower(outres, UnitHelper.PowerUnit);
        }
    }
}
