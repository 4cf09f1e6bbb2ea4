/*
 * Holds the plant model's numeric formulas: membrane correction factors (temperature, compaction,
 * pressure, pH, ionic strength, age), transport numbers, and energy-recovery and EDI sizing
 * routines. The device routines read flows, pressures and TDS from WinflowsData.streams and the RO
 * stage results in RODataHelper.roData, so those must be filled before they run. Each converts the
 * values to external units through UnitHelper, computes energy figures and writes them into fixed
 * row positions of the passed table's "Value" column. Results go back into downstream stream slots
 * and Globals fields. When the passed table is empty, defaults are loaded through DAL, and at the
 * end the rows are copied into the matching WinflowsData table, with some UnitID rows converted.
 */
#region Namespaces

using System;
using System.Data;
using AppUI.Utility;

#endregion

namespace AppUI.Data
{
    internal static class CalcsHelper
    {

        /// <summary>
        /// Temperature correction for the membrane A value, exp(coef × (0.003353904 − 1/(T +
        /// 273.16))) with T in °C.
        /// </summary>
        public static float AValueTemperature(float temperatureCoef, float temperature)
        {
            float aValue = 0f;
            // At 25 °C, 1/298.16 equals the constant, so the exponent is 0 and the factor is 1.
            // Above 25 °C the bracket is positive: coefficient 2640 at 35 °C gives exp(2640 ×
            // (0.0033539 − 0.0032451)) = exp(0.287) ≈ 1.33. Below 25 °C the factor drops under 1.
            aValue = Convert.ToSingle(Math.Exp(temperatureCoef * (0.003353904f - 1f / (temperature + 273.16f))));
            return aValue;
        }

        /// <summary>
        /// Solution viscosity from temperature (°C) and weight percent solute, as a pure-water
        /// curve times a quadratic salt factor.
        /// </summary>
        public static float Viscosity(float wtSolute, float temperature)
        {
            // Division binds before the multiplication, so the result is 0.1 / (curve term) × (1 +
            // 0.0137w + 0.0014w²). At 25 °C: 25 − 8.435 = 16.565, sqrt(8078.4 + 274.4) = 91.39,
            // 2.1482 × 107.96 − 120 = 111.92, 0.1 / 111.92 ≈ 0.000893, the familiar 0.89 mPa·s of
            // water. With w = 3.5 the salt factor is 1.065.
            float viscosity = Convert.ToSingle(
                0.1f / (
                    2.1482f * (temperature - 8.435f + Math.Sqrt(8078.4f + Math.Pow(temperature - 8.435f, 2))) - 120
                    ) * (1 + 0.0137f * wtSolute + 0.0014f * wtSolute * wtSolute)
                );

            return viscosity;
        }

        /// <summary>
        /// Compaction correction for the A value, as a power law in membrane age: age is in years
        /// and is turned into days.
        /// </summary>
        public static float AValueCompaction(int membType, float slope, float age, float sdi)
        {
            float aCoef, agedays;
            // A zero or positive slope is treated as "not given" and replaced by the default for
            // the membrane type. A negative slope passes through unchanged.
            if (slope >= 0)
            {
                switch (membType)
                {
                    case 3: //Low Energy Low Rejection Brackish Water
                        slope = -2E-03F; 
                        break;
                    default:
                        slope = -0.001F; //this is the default for LEBW, HEBW, SWRO, and LEHRRO 
                        break;
                }
            }
            // Membranes one day old or younger get no correction. The threshold is 1/365 of a year
            // because age is in years.
            if (age <= (1.0 / 365))
            {
                aCoef = 1;
            }
            else
            {
                agedays = age * 365;
                // exp(slope × ln(days)) equals days^slope. With 3 years (1095 days) and slope
                // −0.001 the factor is exp(−0.007) ≈ 0.993. Type 3's default of −0.002 gives ≈
                // 0.986.
                aCoef = Convert.ToSingle(Math.Exp(slope * Math.Log(agedays)));
            }
            return aCoef;
        }

        /// <summary>
        /// Mass-transfer correlation Sh = A × Re^B × Sc^0.33. A and B come from the caller.
        /// </summary>
        public static float SherwoodNumber(float sherwoodA, float sherwoodB, float reynold, float schmitt)
        {
            // Any Reynolds number at or below 1, including zero or negative, is raised to 1, so
            // the Re term becomes 1. Math.Pow would otherwise give infinity for 0 with a negative
            // exponent, or NaN for a negative base with a fractional one.
            if (reynold <= 1)
            {
                reynold = 1;
            }
            // For example, A = 0.1, Re = 100, B = 0.5, Sc = 600 gives 0.1 × 10 × 8.26 ≈ 8.26.
            return Convert.ToSingle(sherwoodA * Math.Pow(reynold, sherwoodB) * Math.Pow(schmitt, 0.33));
        }

        /// <summary>
        /// Solute diffusivity scaled from a reference of 1.5E-9 at 25 °C and viscosity 0.00089,
        /// proportional to absolute temperature over viscosity.
        /// </summary>
        public static float DiffusivityNumber(float viscosity, float temperature)
        {
            // At 25 °C with viscosity 0.00089 both ratios are 1 and the result is 1.5E-9. Fed from
            // Viscosity at 25 °C (≈0.000893) it gives about 1.495E-9. Doubling the viscosity
            // halves it.
            return 1.5E-9f * (273 + temperature) * 0.00089f /
                (298 * viscosity);
        }

        /// <summary>
        /// Pressure correction for the A value. aPCoefBreak selects either a linear law in TMP or
        /// an exponential law centred on TestPressure.
        /// </summary>
        public static float AValueP(float aPCoef, float aPCoefBreak, float TestPressure, float TMP, float temperature)
        {
            float value = 0f;

            try
            {
                // A break value above 80 selects the linear form 1 − aPCoef × TMP. For example,
                // coefficient 0.01 at TMP 50 gives 0.5, and at TMP 95 gives 0.05, which the floor
                // below lifts to 0.1.
                if (aPCoefBreak > 80)
                {
                    value = 1f - aPCoef * TMP;
                }
                else if (aPCoefBreak <= 80)
                {
                    // Both exponentials equal 1 at TMP = TestPressure, so the curve is continuous
                    // there, with a steeper slope above. With test pressure 15: TMP 10 gives
                    // exp(0.0165) ≈ 1.017, and TMP 25 gives exp(−0.064) ≈ 0.938.
                    if (TMP <= TestPressure)
                    {
                        value = Convert.ToSingle(Math.Exp(Convert.ToDouble(-0.0033 * (TMP - TestPressure))));
                    }
                    else
                    {
                        value = Convert.ToSingle(Math.Exp(Convert.ToDouble(-0.0064 * (TMP - TestPressure))));
                    }
                }

                // The result never drops below 0.1. A NaN break value matches neither branch, so
                // value stays 0 and is lifted to 0.1 here.
                if (value < Convert.ToSingle(0.1))
                {
                    value = Convert.ToSingle(0.1);
                }
            }
            catch (Exception)
            {

            }

            // If anything throws inside the try, the value held at that moment is returned.
            return value;
        }

        /// <summary>
        /// Scales a pressure given in atmospheres (tempDP) into the pressure unit currently
        /// selected, looked up by name.
        /// </summary>
        public static double ConvertDP(double tempDP)
        {
            double dP = 0;

            // Each branch re-reads the selected unit's name and upper-cases it, so the match is
            // case-insensitive. The bar, psi, atm and lb/ft² factors (1.01325, 14.7, 1, 2117) are
            // those of one atmosphere. For example, tempDP 2 with "psi" gives 29.4.
            if (UnitHelper.GetUnitName(2, UnitHelper.PresUnit).ToUpper() == "BAR")
            {
                dP = 1.01325 * tempDP;
            }
            else if (UnitHelper.GetUnitName(2, UnitHelper.PresUnit).ToUpper() == "PSI")
            {
                dP = 14.7 * tempDP;
            }
            else if (UnitHelper.GetUnitName(2, UnitHelper.PresUnit).ToUpper() == "MM HG")
            {
                dP = 1520;
            }
            else if (UnitHelper.GetUnitName(2, UnitHelper.PresUnit).ToUpper() == "IN HG")
            {
                dP = 59.8;
            }
            else if (UnitHelper.GetUnitName(2, UnitHelper.PresUnit).ToUpper() == "IN H2O")
            {
                dP = 14.7 * tempDP;
            }
            else if (UnitHelper.GetUnitName(2, UnitHelper.PresUnit).ToUpper() == "FT H2O")
            {
                dP = 67.9;
            }
            else if (UnitHelper.GetUnitName(2, UnitHelper.PresUnit).ToUpper() == "KG/CM2")
            {
                dP = 2.07;
            }
            else if (UnitHelper.GetUnitName(2, UnitHelper.PresUnit).ToUpper() == "KG/M2")
            {
                dP = 0.0207;
            }
            else if (UnitHelper.GetUnitName(2, UnitHelper.PresUnit).ToUpper() == "KPA")
            {
                dP = 202.6;
            }
            else if (UnitHelper.GetUnitName(2, UnitHelper.PresUnit).ToUpper() == "MPA")
            {
                dP = 0.2026;
            }
            else if (UnitHelper.GetUnitName(2, UnitHelper.PresUnit).ToUpper() == "ATM")
            {
                dP = tempDP;
            }
            else if (UnitHelper.GetUnitName(2, UnitHelper.PresUnit).ToUpper() == "LB/FT2")
            {
                dP = tempDP * 2117.0;
            }

            // A unit name that matches no branch returns 0.
            return dP;
        }

        /// <summary>
        /// Sets a pair of exchanger errors and adjusts their text to the selected device.
        /// </summary>
        private static void SetExchangerError(short firstError, short secondError)
        {
            // Both codes are raised first. Their message text in the shared
            // ErrorHelper.strErrorMsg array is then edited in place, so the wording stays changed
            // for every later use until another call flips it back.
            ErrorHelper.SetError(firstError);
            ErrorHelper.SetError(secondError);
            // With no row in ERDLocator, the text is left as it was.
            if (WinflowsData.ERDLocator.Rows.Count > 0)
            {
                // A first cell other than 1 switches the text to "PeX"; the value 1 switches it
                // back to "WeX".
                if (Utility.Utilities.GetValue(WinflowsData.ERDLocator.Rows[0][0]) != 1)
                {
                    ErrorHelper.strErrorMsg[firstError] = ErrorHelper.strErrorMsg[firstError].Replace("WeX", "PeX");
                    ErrorHelper.strErrorMsg[secondError] = ErrorHelper.strErrorMsg[secondError].Replace("WeX", "PeX");
                }
                else
                {
                    ErrorHelper.strErrorMsg[firstError] = ErrorHelper.strErrorMsg[firstError].Replace("PeX", "WeX");
                    ErrorHelper.strErrorMsg[secondError] = ErrorHelper.strErrorMsg[secondError].Replace("PeX", "WeX");
                }
            }
        }

        /// <summary>
        /// Calculate Work Exchanger
        /// </summary>
        /// <param name="WorkExch"></param>
        /// <returns></returns>
        public static double CalculateWorkExchanger(DataTable WorkExch)
        {
            // Returns 1 when no model fits or a limit check fails; otherwise returns 0. If the
            // passed table is empty, the parameter is rebound to a fresh default table, so the
            // caller's own table stays empty. The results then reach the rest of the program only
            // through the copy into WinflowsData.WorkExchanger at the end, and through the stream
            // slots written below.
            bool bAdded = false;
            double _return = 0;
            double Recovery = 0;
            double feedTDS = 0;
            double hpDPBar = 0;
            double lpDPBar = 0;
            double pumpInletPress = 0;
            double originalFeedTDS = 0;
            double wexInFlowGpm = 0;
            double wexInFlowM3h = 0;
            double lpInletPressPsi = 0;
            double lpInletPress = 0;
            double calcFeedTDS = 0;
            double hpPumpFlowGpm = 0;
            double hpPumpFlowM3h = 0;
            double hpPumpOutPress = 0;
            double wexFlowGpm = 0;
            double wexFlowM3h = 0;
            double wexFlowM3d = 0;
            double wexOutPressPsi = 0;
            double wexOutPress = 0;
            double mixedTDS = 0;
            double wexOutFlowGpm = 0;
            double boosterOutPress = 0;
            double feedFlowGpm = 0;
            double feedFlowM3h = 0;
            double feedFlowM3d = 0;
            double feedPressPsi = 0;
            double feedPress = 0;
            double calcMixedFeedTDS = 0;
            double permFlowGpm = 0;
            double permFlowM3h = 0;
            double permTDS = 0;
            double brineFlowGpm = 0;
            double brineFlowM3h = 0;
            double brineFlowM3d = 0;
            double brinePressPsi = 0;
            double brinePress = 0;
            double calcBrineTDS = 0;
            double wexBrineFlowGpm = 0;
            double wexBrineFlowM3h = 0;
            double lpOutPressPsi = 0;
            double lpOutPress = 0;
            double wexBrineTDS = 0;
            double minUnitCriteria = 0;
            double modelID = 0;
            double powerCost = 0;
            double mixingPercent = 0;
            double lubFlow = 0;
            double pumpEffi = 0;
            double motorEffi = 0;
            double vfdEffi = 0;
            double hpPumpKW = 0;
            double boosterEffi = 0;
            double boosterMotorEffi = 0;
            double boosterVFDEffi = 0;
            double boosterKW = 0;
            double calcEffi = 0;
            double totalKW = 0;
            double specificEnergy = 0;
            double specificEnergyKgal = 0;
            double energySavings = 0;
            double calcH = 0;
            float calcpH = 0;
            float calcAlk = 0;
            int streamREC = 0;
            int streamFEED1 = 0;
            int streamRetentate = 0;
            int streamMixPLB = 0;
            int streamPLB2 = 0;
            int streamPLR1 = 0;
            int streamPerm = 0;
            int streamBrine = 0;
            int streamWEXIn = 0;
            int streamBrineOut = 0;


            #region Set Variables

            // Slots 36, 35, 37, 60 and 38 receive the exchanger results, and slot 6 is read as the
            // high-pressure feed before being rebuilt at the end. The flowsheet flags decide which
            // slots hold the recycle feed, permeate, brine and brine outlet. If no flag is set,
            // those indices stay 0.
            streamFEED1 = 36;
            streamRetentate = 35;
            streamMixPLB = 37;
            streamPLB2 = 60;
            streamPLR1 = 6;
            streamWEXIn = 38;

            if (FlowsheetData.isSingleStage)
            {
                streamREC = 5;
                streamPerm = 30;
                streamBrine = 8;
                streamBrineOut = 34;
            }
            else if (FlowsheetData.isTwoPass || FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
            {
                streamREC = 5;
                StreamsHelper.CopyStream(5, 62, false);
                if (Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) > 0)
                {
                    // isRecyclePercent tells SplitStream whether the Recycle value is a percentage
                    // or an absolute amount.
                    StreamsHelper.SplitStream(17, 18, 19, Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]), Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]));
                    StreamsHelper.MixStream(5, 18, 61);
                    streamREC = 61;
                    StreamsHelper.CopyStream(61, 62, false);
                }
                if (Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle5"]) > 0)
                {
                    StreamsHelper.SplitStream(27, 28, 29, Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]), Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle5"]));
                    StreamsHelper.MixStream(62, 28, 61);
                    streamREC = 61;
                }
                streamPerm = 9;
                streamBrine = 8;
                streamBrineOut = 10;
            }
            else if (FlowsheetData.isTwoStage)
            {
                streamREC = 5;
                streamPerm = 14;
                streamBrine = 15;
                streamBrineOut = 16;
            }

            #endregion

            #region Load Default Data

            // An empty table is seeded with the catalogue defaults. Rows 0–3 are pump mode, LP
            // outlet ΔP (2 atm, in internal units as the Pelton's), mixing percent and power
            // cost. The device type decides pump mode and mixing percent (3 % versus 6 %). bAdded
            // makes the new table get committed at the end, its pressure rows as they are.
            if (WorkExch.Rows.Count == 0)
            {
                try
                {
                    DAL dalGetDefaultWorkExchangerData = new DAL();
                    DataView dvDefaultWorkExchangerData = dalGetDefaultWorkExchangerData.GetWorkExchangerData();
                    WorkExch = dvDefaultWorkExchangerData.ToTable().Copy();

                    int ERDModeltype = 0;
                    if (WinflowsData.ERDLocator.Rows.Count > 0)
                    {
                        ERDModeltype = Convert.ToInt32(WinflowsData.ERDLocator.Rows[0][0]); //contains selected value
                    }
                    if (ERDModeltype == 1)
                    {
                        WorkExch.Rows[0]["Value"] = 1; // default pump selection
                        WorkExch.Rows[1]["Value"] = 2;//  default delta P 
                        WorkExch.Rows[2]["Value"] = 3;
                        WorkExch.Rows[3]["Value"] = 0.1;
                    }
                    else
                    {                    
                        WorkExch.Rows[0]["Value"] = 0; // default pump selection
                        WorkExch.Rows[1]["Value"] = 2;//  default delta P 
                        WorkExch.Rows[2]["Value"] = 6;
                        WorkExch.Rows[3]["Value"] = 0.1;
                    }

                    bAdded = true;

                }
                catch (Exception)
                {


                }
            }

            #endregion

            // An empty table here means the default load failed. All work is skipped and the brine
            // is passed straight to the brine outlet at the else branch.
            if (WorkExch.Rows.Count > 0)
            {
                // Row 3 holds the power cost per kWh, used for annual savings. Row 2 holds the
                // percentage of brine that mixes into the pressurised feed.
                powerCost = Convert.ToDouble(WorkExch.Rows[3]["Value"]);
                mixingPercent = Convert.ToDouble(WorkExch.Rows[2]["Value"]);

                #region Pump Object

                DataRow drModel = null;
                DataRow dr = null;
                // Pump row 1 is created with default efficiencies 89/96/97 if it is missing. The
                // local dr then refers to the new row, which the power block reads later.
                dr = WinflowsData.Pump.Rows.Find(1);
                if (dr == null)
                {
                    dr = WinflowsData.Pump.Rows.Add(1, false, 0, 89, 96, 97, 0);
                }
                #endregion

                #region Get stream inputs

                UnitHelper.ToExtFlow(WinflowsData.streams[streamREC].Flow, 5);
                UnitHelper.ToExtFlow(WinflowsData.streams[streamREC].Flow, 14);
                UnitHelper.ToExtFlow(WinflowsData.streams[streamREC].Flow, 15);
                // originalFeedTDS and calcFeedTDS both start as the recycle-feed TDS. The mass
                // balances below use calcFeedTDS as the low-pressure feed concentration.
                feedTDS = StreamsHelper.GetStreamTDS(streamREC);
                originalFeedTDS = feedTDS;
                calcFeedTDS = originalFeedTDS;
                // Unit code 1 feeds the …Psi variables and code 9 the others. Later lines move
                // between them with 14.50377377 psi per bar. Flow codes 5, 14 and 15 feed the
                // …Gpm, …M3h and …M3d variables.
                feedPressPsi = UnitHelper.ToExtPres(WinflowsData.streams[streamPLR1].Pressure, 1);
                feedPress = UnitHelper.ToExtPres(WinflowsData.streams[streamPLR1].Pressure, 9);
                feedFlowGpm = UnitHelper.ToExtFlow(WinflowsData.streams[streamPLR1].Flow, 5);
                feedFlowM3h = UnitHelper.ToExtFlow(WinflowsData.streams[streamPLR1].Flow, 14);
                feedFlowM3d = UnitHelper.ToExtFlow(WinflowsData.streams[streamPLR1].Flow, 15);
                // Recovery1 is a percentage from the first FlowSpecification row. It is divided by
                // 100 in the TDS balance below.
                Recovery = Convert.ToDouble(WinflowsData.FlowSpecification.Rows[0]["Recovery1"]);
                permFlowGpm = UnitHelper.ToExtFlow(WinflowsData.streams[streamPerm].Flow, 5);
                permFlowM3h = UnitHelper.ToExtFlow(WinflowsData.streams[streamPerm].Flow, 14);
                UnitHelper.ToExtFlow(WinflowsData.streams[streamPerm].Flow, 15);
                permTDS = StreamsHelper.GetStreamTDS(streamPerm);
                brineFlowGpm = UnitHelper.ToExtFlow(WinflowsData.streams[streamBrine].Flow, 5);
                brineFlowM3h = UnitHelper.ToExtFlow(WinflowsData.streams[streamBrine].Flow, 14);
                brineFlowM3d = UnitHelper.ToExtFlow(WinflowsData.streams[streamBrine].Flow, 15);
                brinePressPsi = UnitHelper.ToExtPres(WinflowsData.streams[streamBrine].Pressure, 1);
                brinePress = UnitHelper.ToExtPres(WinflowsData.streams[streamBrine].Pressure, 9);
                // The RO brine is copied into the exchanger's high-pressure inlet slot, and the
                // exchanger-brine figures are read back from that copy.
                StreamsHelper.CopyStream(streamBrine, streamWEXIn, false);
                wexBrineFlowGpm = UnitHelper.ToExtFlow(WinflowsData.streams[streamWEXIn].Flow, 5);
                wexBrineFlowM3h = UnitHelper.ToExtFlow(WinflowsData.streams[streamWEXIn].Flow, 14);
                UnitHelper.ToExtFlow(WinflowsData.streams[streamWEXIn].Flow, 15);
                // Row 1 is the low-pressure outlet pressure in internal units. Both the bar and
                // psi forms are kept, because the efficiency formula works in psi and the pressure
                // balance in bar.
                lpOutPress = UnitHelper.ToExtPres(Convert.ToDouble(WorkExch.Rows[1]["Value"]), 9);
                lpOutPressPsi = UnitHelper.ToExtPres(Convert.ToDouble(WorkExch.Rows[1]["Value"]), 1);
                wexBrineTDS = StreamsHelper.GetStreamTDS(streamWEXIn);

                #endregion

                #region Select Work Exchanger Model

                // Sizes every catalogue model except ID 0 for the current brine flow and writes
                // the results into the shared MasterData.WorkExchModels rows, so they persist
                // after the call and are read back through drModel. For example, 500 gpm with
                // SafetyMaxFlow 180 gives ceil(2.78) = 3 units of 166.7 gpm each.
                foreach (DataRow drModelRow in MasterData.WorkExchModels.Rows)
                {
                    if (Convert.ToDouble(drModelRow["WorkExchModelID"]) != 0)
                    {
                        drModelRow["WorkExchQty"] = Math.Ceiling(Math.Max(brineFlowGpm, wexBrineFlowGpm) / Convert.ToDouble(drModelRow["SafetyMaxFlow"]));
                        // Lubrication flow per unit grows linearly with feed pressure in psi and
                        // is raised by LubFlowPercent. The array total is that value times the
                        // unit count.
                        drModelRow["LubFlowPerUnit"] = (Convert.ToDouble(drModelRow["LubFlowConst1"]) * feedPressPsi + Convert.ToDouble(drModelRow["LubFlowConst2"])) * (1 + Convert.ToDouble(drModelRow["LubFlowPercent"]) / 100);
                        drModelRow["LubFlowArray"] = Convert.ToDouble(drModelRow["LubFlowPerUnit"]) * Convert.ToDouble(drModelRow["WorkExchQty"]);
                        drModelRow["UnitFlow"] = Math.Max(brineFlowGpm, wexBrineFlowGpm) / Convert.ToDouble(drModelRow["WorkExchQty"]);
                        // Per-unit high- and low-pressure drops are quadratic in unit flow, each
                        // raised by its own percentage margin. Utilization is unit flow as a
                        // percentage of MaxFlow.
                        drModelRow["HPDPPerUnit"] = (Convert.ToDouble(drModelRow["HPDPConst1"]) * Math.Pow(Convert.ToDouble(drModelRow["UnitFlow"]), 2) - Convert.ToDouble(drModelRow["HPDPConst2"]) * Convert.ToDouble(drModelRow["UnitFlow"]) + Convert.ToDouble(drModelRow["HPDPConst3"])) * (1 + Convert.ToDouble(drModelRow["HPDPPercent"]) / 100);
                        drModelRow["LPDPPerUnit"] = (Convert.ToDouble(drModelRow["LPDPConst1"]) * Math.Pow(Convert.ToDouble(drModelRow["UnitFlow"]), 2) + Convert.ToDouble(drModelRow["LPDPConst2"]) * Convert.ToDouble(drModelRow["UnitFlow"]) - Convert.ToDouble(drModelRow["LPDPConst3"])) * (1 + Convert.ToDouble(drModelRow["LPDPPercent"]) / 100);
                        drModelRow["Utilization"] = Convert.ToDouble(drModelRow["UnitFlow"]) / Convert.ToDouble(drModelRow["MaxFlow"]) * 100;
                        // Because the unit count is a ceiling, unit flow cannot exceed
                        // SafetyMaxFlow for a positive brine flow, so passing hinges on exceeding
                        // AllowMinFlow. A zero brine flow gives 0/0 = NaN, which fails both
                        // comparisons.
                        if (Convert.ToDouble(drModelRow["UnitFlow"]) > Convert.ToDouble(drModelRow["AllowMinFlow"]) && Convert.ToDouble(drModelRow["UnitFlow"]) <= Convert.ToDouble(drModelRow["SafetyMaxFlow"]))
                        {
                            drModelRow["FlowCriteria"] = 1;
                        }
                        else
                        {
                            drModelRow["FlowCriteria"] = 0;
                        }
                        if (Convert.ToDouble(drModelRow["FlowCriteria"]) == 1)
                        {
                            // A passing model scores its unit count; a failing model scores 0 and
                            // drops out of the minimum search.
                            drModelRow["UnitCriteria"] = Convert.ToDouble(drModelRow["WorkExchQty"]);
                        }
                        else
                        {
                            drModelRow["UnitCriteria"] = 0;
                        }
                    }
                }

                // Finds the smallest unit count among passing models. criteriaCount only marks the
                // first hit, so later hits are compared with Math.Min. With no passing model,
                // minUnitCriteria stays 0.
                int criteriaCount = 0;
                foreach (DataRow drModelRow in MasterData.WorkExchModels.Rows)
                {
                    if (Convert.ToDouble(drModelRow["UnitCriteria"]) > 0)
                    {
                        if (criteriaCount == 0)
                        {
                            minUnitCriteria = Convert.ToDouble(drModelRow["UnitCriteria"]);
                        }
                        else
                        {
                            minUnitCriteria = Math.Min(minUnitCriteria, Convert.ToDouble(drModelRow["UnitCriteria"]));
                        }
                        criteriaCount++;
                    }
                }

                // Below 20 gpm of brine no model is chosen, so modelID stays 0 and the method
                // returns through error 57/63. Otherwise the first row, in table order, that
                // passes and has the minimum count wins, and break keeps it. A zero written by an
                // earlier non-matching row is overwritten by the later match.
                if (brineFlowGpm >= 20)
                {
                    foreach (DataRow drModelRow in MasterData.WorkExchModels.Rows)
                    {
                        if (Convert.ToDouble(drModelRow["WorkExchModelID"]) != 0)
                        {
                            if (Convert.ToDouble(drModelRow["FlowCriteria"]) == 1)
                            {
                                if (Convert.ToDouble(drModelRow["UnitCriteria"]) == minUnitCriteria)
                                {
                                    modelID = Convert.ToDouble(drModelRow["WorkExchModelID"]);
                                    break;
                                }
                                modelID = 0;
                            }
                            else
                            {
                                modelID = 0;
                            }
                        }
                    }
                }

                if (modelID > 0)
                {
                    // The row is looked up by its primary key, the model ID.
                    drModel = MasterData.WorkExchModels.Rows.Find(modelID);
                }
                if (drModel == null)
                {
                    SetExchangerError(57, 63);
                    StreamsHelper.CopyStream(streamWEXIn, streamBrineOut, false);
                    return 1;
                }

                #endregion

                #region Lub Flow and Exchanger Flows

                // Device type 1 has no lubrication flow. Otherwise the flow is the array figure
                // above 450 psi feed, or one per unit, divided by 4.4. The next line subtracts
                // lubFlow × 24 from a flow per day in m³, so lubFlow is used as m³/h.
                int ERDType = 0;
                if (WinflowsData.ERDLocator.Rows.Count > 0)
                {
                    ERDType = Convert.ToInt32(WinflowsData.ERDLocator.Rows[0][0]);
                }
                if (ERDType == 1)
                {
                    lubFlow = 0;
                }
                else if (feedPressPsi > 450)
                {
                    lubFlow = Convert.ToDouble(drModel["LubFlowArray"]) / 4.4;
                }
                else
                {
                    lubFlow = Math.Ceiling(Convert.ToDouble(drModel["WorkExchQty"])) / 4.4;
                }

                // The exchanger carries the brine minus lubrication. For example, 2400 m³/d of
                // brine with lubFlow 5 gives 2280 m³/d, which is 95 m³/h, or 2280 × 264.2 / 1440 ≈
                // 418 gpm. The low-pressure inlet flow is set equal to it.
                wexFlowM3d = brineFlowM3d - lubFlow * 24 / 1;
                wexFlowM3h = wexFlowM3d / 24;
                wexFlowGpm = wexFlowM3d * 264.2 / 1440;
                wexOutFlowGpm = wexFlowGpm;
                wexInFlowGpm = wexFlowGpm;
                wexInFlowM3h = wexFlowM3h;
                // The high-pressure pump handles only the feed that the exchanger does not supply.
                hpPumpFlowGpm = feedFlowGpm - wexFlowGpm;
                hpPumpFlowM3h = feedFlowM3h - wexFlowM3h;
                hpPumpOutPress = feedPress;
                // Catalogue drops are in psi and are converted to bar with 14.50377377 psi per
                // bar.
                hpDPBar = Convert.ToDouble(drModel["HPDPPerUnit"]) / 14.50377377;
                lpDPBar = Convert.ToDouble(drModel["LPDPPerUnit"]) / 14.50377377;
                // The low-pressure inlet must be the required outlet pressure plus the
                // low-pressure drop.
                lpInletPress = lpOutPress + lpDPBar / 1;

                #endregion

                #region Set Pump Inlet Pressure

                // Compares the pump row's inlet pressure with the exchanger's required
                // low-pressure inlet. Differences of 0.001 bar or less change nothing, including
                // the Globals flags.
                DataRow drPump = null;
                drPump = WinflowsData.Pump.Rows.Find(1);
                if (drPump != null)
                {
                    double currentInletPress = UnitHelper.ToExtPres(Utility.Utilities.GetValue(drPump["InletPress"]), 9);
                    if (Math.Abs(currentInletPress - lpInletPress) > 0.001)
                    {
                        // A pump inlet lower than required is raised to it and flagged. For
                        // example, a stored 2.5 bar against a required 3.1 bar becomes 3.1. A
                        // higher inlet is kept, and the mismatch flag is cleared.
                        if (currentInletPress < lpInletPress)
                        {
                            Globals.IsInletPressNotMatch = true;
                            Globals.PEX_PressureBar_B = lpInletPress;
                            drPump["InletPress"] = UnitHelper.ToIntPres(lpInletPress, 9);
                        }
                        else
                        {
                            Globals.IsInletPressNotMatch = false;
                            Globals.PEX_PressureBar_B = currentInletPress;
                        }
                    }
                }
                #endregion

                lpInletPressPsi = lpInletPress * 14.50377377;
                // Read from the first row of the Pump table after the adjustment above. It becomes
                // the suction pressure in both pump power formulas.
                pumpInletPress = UnitHelper.ToExtPres(Convert.ToDouble(WinflowsData.Pump.Rows[0]["InletPress"]), 9);
                // Since lpInletPress = lpOutPress + lpDPBar, this reduces to brinePress − hpDPBar.
                // For example, 60 bar brine with a 0.7 bar drop gives 59.3 bar leaving the
                // exchanger.
                wexOutPress = brinePress - lpOutPress + lpInletPress - hpDPBar - lpDPBar;
                boosterOutPress = feedPress;

                #region Check Limits

                // Checks run in this order and the first failure wins. Each sets its error pair,
                // passes the brine unchanged to the brine outlet and returns 1 before any result
                // row or stream is written, so rows 7 onward keep their previous values.
                if (feedPressPsi > 1200)
                {
                    SetExchangerError(54, 60);
                    StreamsHelper.CopyStream(streamWEXIn, streamBrineOut, false);
                    return 1;
                }
                if (wexOutPress < 0)
                {
                    SetExchangerError(55, 61);
                    StreamsHelper.CopyStream(streamWEXIn, streamBrineOut, false);
                    return 1;
                }
                if (lpOutPress < 1)
                {
                    SetExchangerError(56, 62);
                    StreamsHelper.CopyStream(streamWEXIn, streamBrineOut, false);
                    return 1;
                }
                if (brineFlowGpm < 20)
                {
                    SetExchangerError(57, 63);
                    StreamsHelper.CopyStream(streamWEXIn, streamBrineOut, false);
                    return 1;
                }
                // Feed and brine pressures here are in bar, so more than 5 bar between them stops
                // the calculation.
                if (feedPress - brinePress > 5)
                {
                    SetExchangerError(59, 65);
                    StreamsHelper.CopyStream(streamWEXIn, streamBrineOut, false);
                    return 1;
                }
                if (Convert.ToDouble(drModel["CapacityMargin"]) > 97)
                {
                    SetExchangerError(58, 64);
                    StreamsHelper.CopyStream(streamWEXIn, streamBrineOut, false);
                    return 1;
                }

                #endregion

                wexOutPressPsi = wexOutPress * 14.50377377;
                // Using wexInFlowGpm = wexFlowGpm, the bracket reduces to m × wexFlow × feedTDS,
                // with m = mixing/100. For example, with m 0.06, feed 35000, brine 500 gpm,
                // exchanger brine 500 gpm at 60000 and wexFlow 480: (30,000,000 − 1,008,000) /
                // (500 − 28.8) ≈ 61528.
                calcBrineTDS = (wexBrineTDS * wexBrineFlowGpm - (wexInFlowGpm * calcFeedTDS - wexFlowGpm * (calcFeedTDS - mixingPercent / 100 * calcFeedTDS))) / (brineFlowGpm - wexFlowGpm * (mixingPercent / 100));
                // The pressurised stream is feed plus m of the brine-feed difference. In the
                // example, 35000 + 0.06 × 26528 ≈ 36592.
                mixedTDS = mixingPercent / 100 * (calcBrineTDS - calcFeedTDS) + calcFeedTDS;
                // Closes the exchanger mass balance for the low-pressure discharge. In the
                // example, (500 × 61528 + 480 × 35000 − 480 × 36592) / 500 ≈ 60000, matching the
                // starting value.
                wexBrineTDS = (brineFlowGpm * calcBrineTDS + wexInFlowGpm * calcFeedTDS - wexFlowGpm * mixedTDS) / wexBrineFlowGpm;
                // Steady-state feed TDS after mixing. It uses r = Recovery/100 and k = 1 − r −
                // (brine − exchanger flow)/feed flow: (feed × (1 − m·k) − perm × r·m·k/(1−r)) / (1
                // − m·k/(1−r)). Row 20 reports its rise over the original feed.
                calcMixedFeedTDS = (originalFeedTDS * (1 - mixingPercent / 100 * (1 - Recovery / 100 - (brineFlowM3h - wexFlowM3h) / feedFlowM3h))
                    - permTDS * (Recovery / 100 * (mixingPercent / 100) * (1 - Recovery / 100 - (brineFlowM3h - wexFlowM3h) / feedFlowM3h) / (1 - Recovery / 100))) /
                    (1 - mixingPercent / 100 * (1 - Recovery / 100 - (brineFlowM3h - wexFlowM3h) / feedFlowM3h) / (1 - Recovery / 100));

                // Total pressure drop over all banks of the first RO unit, reported in row 10.
                double calcPressDiff = 0;
                int numBanks = RODataHelper.GetRONumBanks(RODataHelper.roData[0]);
                for (int x = 0; x < numBanks; x++)
                {
                    calcPressDiff = calcPressDiff + RODataHelper.GetROStageDP(RODataHelper.roData[0], x);
                }

                // Rows 7 and 9 take internal-unit stream values. The high-pressure pump power
                // below reads row 7 back, so it must be written first.
                WorkExch.Rows[7]["Value"] = WinflowsData.streams[streamPerm].Flow;
                WorkExch.Rows[8]["Value"] = Recovery;//Recovery
                WorkExch.Rows[9]["Value"] = WinflowsData.streams[streamPLR1].Pressure;//Input Pressure
                WorkExch.Rows[10]["Value"] = calcPressDiff;//Stage Pressure Drop
                WorkExch.Rows[11]["Value"] = feedTDS;//feedTDS

                if (brineFlowGpm < 20)
                {
                    WorkExch.Rows[12]["Value"] = 0;//Model selected
                }
                else
                {
                    WorkExch.Rows[12]["Value"] = modelID;//Model selected
                }

                // Row 14 is the larger of the two brine flows divided by the whole unit count,
                // converted back to internal units.
                WorkExch.Rows[13]["Value"] = Math.Ceiling(Convert.ToDouble(drModel["WorkExchQty"]));

                WorkExch.Rows[14]["Value"] = UnitHelper.ToIntFlow(Math.Max(brineFlowM3h, wexBrineFlowM3h) / Math.Ceiling(Convert.ToDouble(drModel["WorkExchQty"])) * 1, 14);//Input Per Unit

                WorkExch.Rows[15]["Value"] = UnitHelper.ToIntFlow(lubFlow, 14);//Input Lub Flow
                // Row 16 is the share of brine that does not pass the exchanger. For example, 100
                // m³/h of brine with 95 m³/h through the exchanger gives 5 %.
                WorkExch.Rows[16]["Value"] = ((brineFlowM3h - wexFlowM3h) / brineFlowM3h * 100);
                WorkExch.Rows[17]["Value"] = UnitHelper.ToIntPres(hpDPBar, 9);
                WorkExch.Rows[18]["Value"] = UnitHelper.ToIntPres(lpDPBar, 9);


                if (brineFlowGpm < 20)
                {
                    calcEffi = 0;
                }
                else
                {
                    // Hydraulic energy out over energy in, in gpm·psi. For example, out = 500 × 29
                    // + 480 × 860 = 427300 and in = 480 × 40 + 500 × 870 = 454200 give 94.1 %.
                    calcEffi = ((wexBrineFlowGpm * lpOutPressPsi + wexFlowGpm * wexOutPressPsi) /
                    (wexInFlowGpm * lpInletPressPsi + brineFlowGpm * brinePressPsi) * 100);

                }
                WorkExch.Rows[19]["Value"] = calcEffi;

                #region Calc PumpPressIncrease

                // The booster lifts the exchanger outlet to feed pressure. With 65 bar feed and
                // 59.3 bar out, that is 5.7 bar, kept in Globals in internal units.
                double calcPressIncrease = feedPress - wexOutPress;
                Globals.BoosterPressIncrease = UnitHelper.ToIntPres(calcPressIncrease, 9);

                #endregion

                #region KWA for WEX

                if (brineFlowGpm >= 20)
                {
                    pumpEffi = Convert.ToDouble(dr["Efficiency"]);
                    motorEffi = Convert.ToDouble(dr["MotorEff"]);
                    vfdEffi = Convert.ToDouble(dr["VFDEff"]);
                    // Pump mode 0 takes user booster efficiencies from rows 4–6. Mode 1 derives
                    // them from the log of exchanger flow, capped at 89 and 96, with VFD 97: for
                    // 418 gpm, ln = 6.036 gives 69.3 and 91.8.
                    if (Convert.ToDouble(WorkExch.Rows[0]["Value"]) == 0)
                    {
                        boosterEffi = Convert.ToDouble(WorkExch.Rows[4]["Value"]);
                        boosterMotorEffi = Convert.ToDouble(WorkExch.Rows[5]["Value"]);
                        boosterVFDEffi = Convert.ToDouble(WorkExch.Rows[6]["Value"]);

                    }
                    else if (Convert.ToDouble(WorkExch.Rows[0]["Value"]) == 1)
                    {
                        boosterEffi = Math.Min(89, ((7.2035 * Math.Log(wexFlowGpm)) + 25.834));
                        boosterMotorEffi = Math.Min(96, ((1.3 * Math.Log(wexFlowGpm)) + 84));
                        boosterVFDEffi = 97;
                    }

                    // Product of three percentages divided by 10000, so it is again a percentage.
                    // In the example, 69.3 × 91.8 × 97 / 10000 ≈ 61.7.
                    Globals.BoosterEfficiency = (boosterEffi * boosterMotorEffi * boosterVFDEffi) / 10000;

                    //HP Pump KWA    
                    hpPumpFlowM3h = (UnitHelper.ToExtFlow(Convert.ToDouble(WorkExch.Rows[7]["Value"]), 14))
                            + (UnitHelper.ToExtFlow(Convert.ToDouble(WorkExch.Rows[15]["Value"]), 14));
                    // One m³/h across one bar is 10^5 Pa × 1/3600 m³/s ≈ 27.8 W, hence the
                    // division by 36 to get kW. For example, 105 m³/h across 62 bar gives 180.8
                    // kW, and divided by 0.89 × 0.96 × 0.97 ≈ 0.829 that is ≈ 218 kW.
                    hpPumpKW = (hpPumpFlowM3h * (hpPumpOutPress - pumpInletPress)) /
                        (motorEffi / 100) / (pumpEffi / 100) / (vfdEffi / 100) /
                        36 * 1;

                    //Pressure Boost KWA (WEX)
                    boosterKW = (wexFlowM3h * calcPressIncrease) / (Globals.BoosterEfficiency / 100) / 36 * 1;
                }
                #endregion

                // In automatic mode the derived efficiencies are written back so that the table
                // shows them. In mode 0 the user's values stay.
                if (Convert.ToDouble(WorkExch.Rows[0]["Value"]) == 1)
                {
                    WorkExch.Rows[4]["Value"] = boosterEffi;
                    WorkExch.Rows[5]["Value"] = boosterMotorEffi;
                    WorkExch.Rows[6]["Value"] = boosterVFDEffi;

                }                

                WorkExch.Rows[20]["Value"] = (calcMixedFeedTDS - originalFeedTDS) / originalFeedTDS * 100;

                totalKW = (hpPumpKW + boosterKW) / 1;

                #region Power Savings and Energy Savings

                // Baseline with the whole feed pumped to feed pressure. The savings are that minus
                // pump plus booster; the divisor order differs from the pump formula above but the
                // product is the same.
                double originalPumpKW = feedFlowM3h * (feedPress - pumpInletPress) / (pumpEffi / 100) / (motorEffi / 100) / (vfdEffi / 100) /
                    36 * 1;
                double powerSavings = originalPumpKW - totalKW;

                WorkExch.Rows[21]["Value"] = powerSavings;

                // kWh per m³ of permeate. The Kgal form divides by gallons per hour (gpm × 60) and
                // multiplies by 1000. For example, 300 kW at 100 m³/h is 3.0, and at 440 gpm it is
                // ≈ 11.4.
                specificEnergy = totalKW / permFlowM3h;
                specificEnergyKgal = totalKW * 1000 / (permFlowGpm * 60);

                if (brineFlowGpm < 20)
                {
                    energySavings = 0;
                }
                else
                {
                    // Annual savings are kW × 8760 hours × cost per kWh. For example, 100 kW at
                    // 0.1 gives 87,600.
                    energySavings = powerSavings * 24 * 365 * powerCost / 1;
                }

                #endregion

                #region Store variables into data field

                WorkExch.Rows[22]["Value"] = pumpEffi;
                WorkExch.Rows[23]["Value"] = motorEffi;
                WorkExch.Rows[24]["Value"] = hpPumpKW;
                WorkExch.Rows[25]["Value"] = boosterEffi;
                WorkExch.Rows[26]["Value"] = boosterMotorEffi;
                WorkExch.Rows[27]["Value"] = boosterVFDEffi;
                WorkExch.Rows[28]["Value"] = boosterKW;
                WorkExch.Rows[29]["Value"] = totalKW;
                WorkExch.Rows[30]["Value"] = specificEnergy;
                WorkExch.Rows[31]["Value"] = specificEnergyKgal;
                WorkExch.Rows[32]["Value"] = energySavings;


                // Builds the four exchanger streams from the recycle feed. The low-pressure inlet
                // is at lpInletPress, the pump outlet at feed pressure, the exchanger outlet at
                // wexOutPress, and the booster outlet at feed pressure. The flows and pressures
                // are set after the copies, because the copies start from the feed's values.
                StreamsHelper.CopyStream(streamREC, streamFEED1, false);
                StreamsHelper.CopyStream(streamREC, streamRetentate, false);
                StreamsHelper.CopyStream(streamREC, streamMixPLB, false);
                StreamsHelper.CopyStream(streamREC, streamPLB2, false);
                // The high-pressure inlet slot takes row 1 as it stands, already in internal
                // units.
                StreamsHelper.SetStreamPressure(streamWEXIn, Utility.Utilities.GetValue(WorkExch.Rows[1]["Value"]));

                StreamsHelper.SetStreamPressure(streamFEED1, (float)UnitHelper.ToIntPres(lpInletPress, 9));

                StreamsHelper.SetStreamPressure(streamRetentate, (float)UnitHelper.ToIntPres(hpPumpOutPress, 9));

                StreamsHelper.SetStreamPressure(streamMixPLB, (float)UnitHelper.ToIntPres(wexOutPress, 9));

                StreamsHelper.SetStreamPressure(streamPLB2, (float)UnitHelper.ToIntPres(boosterOutPress, 9));


                StreamsHelper.SetStreamFlow(streamFEED1, Utility.Utilities.GetValue(UnitHelper.ToIntFlow(wexInFlowGpm, 5)));
                StreamsHelper.SetStreamFlow(streamRetentate, Utility.Utilities.GetValue(UnitHelper.ToIntFlow(hpPumpFlowGpm, 5)));
                StreamsHelper.SetStreamFlow(streamMixPLB, Utility.Utilities.GetValue(UnitHelper.ToIntFlow(wexFlowGpm, 5)));
                StreamsHelper.SetStreamFlow(streamPLB2, Utility.Utilities.GetValue(UnitHelper.ToIntFlow(wexOutFlowGpm, 5)));

                double[] compBrine = StreamsHelper.GetStreamComposition(streamBrine);
                double[] compFeed = StreamsHelper.GetStreamComposition(streamFEED1);
                double[] compMix = StreamsHelper.GetStreamComposition(streamMixPLB);

                // The exchanger outlet composition is m of the brine plus (1 − m) of the feed for
                // each of the 34 ion slots except slot 28, which is not written. Slot 0 is kept as
                // the hydrogen value for pH.
                for (int x = 0; x < 34; x++)
                {
                    if (x != 34 && x != 28)
                    {
                        compMix[x] = compBrine[x] * mixingPercent / 100 + compFeed[x] * (1 - mixingPercent / 100);

                        if (x == 0)
                        {
                            calcH = compMix[x];
                        }

                        WinflowsData.streams[streamMixPLB].Ions[x] = compMix[x];
                    }
                }

                float calcIS = (float)Chemistry.IonicStrengthMolal(compMix);
                // Activity coefficients are recomputed for the new ionic strength before
                // PrincipalSpecies[0,5] is read. pH is −log10(H) − log10(γ): for example, H 1E-8
                // with γ 0.7 gives 8.155.
                Utility.Utilities.CalculateActCoefAndKii(calcIS, Globals.Temperature, true);

                calcpH = (float)(-Math.Log10(calcH) - Math.Log10(MasterData.PrincipalSpecies[0, 5]));
                calcAlk = StreamsHelper.GetStreamAlkalinity(streamMixPLB);
                WinflowsData.streams[streamMixPLB].PH = calcpH;
                WinflowsData.streams[streamMixPLB].Alkalinity = calcAlk;

                StreamsHelper.CopyStream(streamMixPLB, streamPLB2, false);
                StreamsHelper.SetStreamPressure(streamPLB2, (float)UnitHelper.ToIntPres(boosterOutPress, 9)); //this was not copied with the copy stream, so reset it.

                // The high-pressure feed slot is rebuilt from the pump flow and the boosted
                // exchanger flow. Stream 6, read as the feed at the start, therefore changes here.
                StreamsHelper.MixStream(streamRetentate, streamPLB2, streamPLR1);

                compBrine = StreamsHelper.GetStreamComposition(streamBrine);
                compFeed = StreamsHelper.GetStreamComposition(streamFEED1);
                compMix = StreamsHelper.GetStreamComposition(streamWEXIn);
                double[] compMixOut = StreamsHelper.GetStreamComposition(streamMixPLB);

                for (int x = 0; x < 34; x++)
                {
                    if (x != 34 && x != 28)
                    {
                        compMix[x] = compFeed[x] * mixingPercent / 100 + compBrine[x] * (1 - mixingPercent / 100);
                        // Mass balance over the exchanger: low-pressure feed plus brine in, minus
                        // the pressurised stream out, over the exchanger brine flow. For example,
                        // (0.6 × 95 + 1.1 × 100 − 0.63 × 95) / 100 ≈ 1.07.
                        compMix[x] = (compFeed[x] * wexInFlowM3h + compBrine[x] * brineFlowM3h - compMixOut[x] * wexFlowM3h) / wexBrineFlowM3h;

                        if (x == 0)
                        {
                            calcH = compMix[x];
                        }

                        WinflowsData.streams[streamWEXIn].Ions[x] = compMix[x];
                    }
                }

                calcIS = (float)Chemistry.IonicStrengthMolal(compMix);
                Utility.Utilities.CalculateActCoefAndKii(calcIS, Globals.Temperature, true);

                // pH and alkalinity of the discharge are found the same way as for the outlet
                // above, after the activity coefficients are recomputed.
                calcpH = (float)(-Math.Log10(calcH) - Math.Log10(MasterData.PrincipalSpecies[0, 5]));
                calcAlk = StreamsHelper.GetStreamAlkalinity(streamWEXIn);
                WinflowsData.streams[streamWEXIn].PH = calcpH;
                WinflowsData.streams[streamWEXIn].Alkalinity = calcAlk;
                // Only the single-stage layout moves the discharge to its brine outlet here.
                if (FlowsheetData.isSingleStage)
                {
                    StreamsHelper.CopyStream(streamWEXIn, streamBrineOut, false);
                }

                #endregion

                if (WorkExch.Rows.Count > 0)
                {
                    //Commit to Database
                    if (bAdded)
                    {
                        try
                        {
                            // The fresh default table replaces the WinflowsData.WorkExchanger
                            // rows. UnitID 0 and 2 values are stored as they are, 3 is converted
                            // with the current flow unit, and 5 with the current power unit. Rows
                            // with any other UnitID are not copied.
                            DataTable dtUnit = WorkExch.Copy();
                            WinflowsData.WorkExchanger.Rows.Clear();
                            foreach (DataRow drUnit in dtUnit.Rows)
                            {
                                if (Convert.ToDouble(drUnit["UnitID"]) == 0)
                                {
                                    WinflowsData.WorkExchanger.Rows.Add(drUnit["WorkExchID"], drUnit["UnitID"], drUnit["ParamType"], drUnit["ParamID"], drUnit["Parameter"], drUnit["Unit"], drUnit["Value"]);
                                }
                                else if (Convert.ToDouble(drUnit["UnitID"]) == 2)
                                {
                                    WinflowsData.WorkExchanger.Rows.Add(drUnit["WorkExchID"], drUnit["UnitID"], drUnit["ParamType"], drUnit["ParamID"], drUnit["Parameter"], drUnit["Unit"], drUnit["Value"]);
                                }
                                else if (Convert.ToDouble(drUnit["UnitID"]) == 3)
                                {
                                    WinflowsData.WorkExchanger.Rows.Add(drUnit["WorkExchID"], drUnit["UnitID"], drUnit["ParamType"], drUnit["ParamID"], drUnit["Parameter"], drUnit["Unit"], UnitHelper.ToIntFlow(Convert.ToDouble(drUnit["Value"]), UnitHelper.FlowUnit));
                                }
                                else if (Convert.ToDouble(drUnit["UnitID"]) == 5)
                                {
                                    WinflowsData.WorkExchanger.Rows.Add(drUnit["WorkExchID"], drUnit["UnitID"], drUnit["ParamType"], drUnit["ParamID"], drUnit["Parameter"], drUnit["Unit"], UnitHelper.ToIntPower(Convert.ToDouble(drUnit["Value"]), UnitHelper.PowerUnit));
                                }
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
            }
            else
            {
                StreamsHelper.CopyStream(streamBrine, streamBrineOut, false);
            }
            return _return;
        }

        /// <summary>
        /// Calculate Turbo
        /// </summary>
        /// <param name="WorkExch"></param>
        /// <returns></returns>
        public static double CalculateTurbo(DataTable WorkExch)
        {
            // Returns 0 in every path, including after a caught exception. Outcomes show only in
            // WorkExch rows, Globals and streams. As in the work exchanger, an empty passed table
            // is replaced by a local default copy.
            bool bAdded = false;
            double _return = 0;
            double feedTDS = 0;
            double recovery = 0;
            double feedFlowGpm = 0;
            double feedFlowM3h = 0;
            double feedFlowM3d = 0;
            double pumpInletPress = 0;
            double stage1FeedPress = 0;
            double hpFlowGpm = 0;
            double hpFlowM3h = 0;
            double hpFlowM3d = 0;
            double boostedPress = 0;
            double stageFeedFlowM3h = 0;
            double stageFeedPress = 0;
            double permFlowGpm = 0;
            double permFlowM3h = 0;
            double concFlowGpm = 0;
            double concFlowM3h = 0;
            double concFlowM3d = 0;
            double concPress = 0;
            double turboOutPress = 0;
            double turboPower = 0;
            double boostPressure = 0;
            double powerCost = 0;
            double powerSavings = 0;
            double calcPumpEffi = 0;
            double calcMotorEffi = 0;
            double calcVFDEffi = 0;
            double pumpKW = 0;
            double turboEffi = 0;
            double netPumpKW = 0;
            double specificEnergy = 0;
            double specificEnergyKgal = 0;
            double energySavings = 0;
            double turboInletPress = 0;
            double stageOutPress = 0;

            int streamFeed = 0;
            int streamFeedOut = 0;
            int streamPerm = 0;
            int streamBrine = 0;
            int streamBrineMix = 0;
            int streamBrineOut = 0;

            // Slot 5 is the feed, 35 the boosted feed out and 38 the brine after the turbine.
            // Permeate, brine and brine-out depend on the flowsheet flags.
            streamFeed = 5;
            streamFeedOut = 35;
            streamBrineMix = 38;

            if (FlowsheetData.isSingleStage)
            {
                streamPerm = 30;
                streamBrine = 8;
                streamBrineOut = 34;
            }
            else if (FlowsheetData.isTwoPass || FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
            {
                streamPerm = 9;
                streamBrine = 8;
                streamBrineOut = 10;
            }
            else if (FlowsheetData.isTwoStage)
            {
                streamPerm = 14;
                streamBrine = 15;
                streamBrineOut = 16;
            }


            #region Set Default Data

            if (WorkExch.Rows.Count == 0)
            {
                try
                {
                    DAL dalGetDefaultPTurboData = new DAL();
                    DataView dvDefaultTurboData = dalGetDefaultPTurboData.GetPressureExchangerData();
                    WorkExch = dvDefaultTurboData.ToTable().Copy();
                    // Default row 0 is the turbine outlet pressure in internal units and row 1 the
                    // power cost per kWh. Row 9 is read as turbine efficiency at the power step.
                    WorkExch.Rows[0]["Value"] = 2;
                    WorkExch.Rows[1]["Value"] = 0.1;
                    WorkExch.Rows[9]["Value"] = 50;// default conversion
                    bAdded = true;

                }
                catch (Exception)
                {


                }
            }

            #endregion

            try
            {
                #region Pump Object

                DataRow dr = null;
                dr = WinflowsData.Pump.Rows.Find(1);
                if (dr == null)
                {
                    dr = WinflowsData.Pump.Rows.Add(1, false, 0, 89, 96, 97, 0);
                }
                #endregion

                // Walks the banks of the first RO unit to find the stage that the turbo boosts.
                // With no banks, or a TurboOnStage outside 1 to the bank count, nothing is read
                // and IsTurboCalculated keeps its previous value.
                int streamIndex = 0;
                int totNumBanks = RODataHelper.GetRONumBanks(RODataHelper.roData[streamIndex]);
                if (totNumBanks > 0)
                {
                    for (int i = 0; i < totNumBanks; i++)
                    {
                        double tempFlow = 0;
                        double[] tempIons = new double[34];
                        float tempPress = 0;
                        // On stage 1 the turbo boosts the whole plant feed. The first iteration
                        // reads the stage 0 feed, the permeate and the last stage's concentrate,
                        // then breaks.
                        if (Globals.TurboOnStage == 1)
                        {
                            feedFlowGpm = UnitHelper.ToExtFlow(WinflowsData.streams[streamFeed].Flow, 5);
                            feedFlowM3h = UnitHelper.ToExtFlow(WinflowsData.streams[streamFeed].Flow, 14);
                            feedFlowM3d = UnitHelper.ToExtFlow(WinflowsData.streams[streamFeed].Flow, 15);
                            pumpInletPress = UnitHelper.ToExtPres(Convert.ToDouble(dr["InletPress"]), 9);
                            feedTDS = StreamsHelper.GetStreamTDS(streamFeed);
                            hpFlowGpm = feedFlowGpm;
                            hpFlowM3h = feedFlowM3h;
                            hpFlowM3d = feedFlowM3d;

                            tempFlow = 0;
                            tempFlow = RODataHelper.GetROStageFeedFlow(RODataHelper.roData[streamIndex], 0);
                            tempIons = RODataHelper.GetROStageFeedIons(RODataHelper.roData[streamIndex], 0);
                            tempPress = RODataHelper.GetROStageFeedPress(RODataHelper.roData[streamIndex], 0);
                            // Stage flows are corrected for solution density and solute fraction
                            // through GetCalculatedFlow before unit conversion.
                            tempFlow = GetCalculatedFlow(tempFlow, tempIons);
                            UnitHelper.ToExtFlow(tempFlow, 5);
                            stageFeedFlowM3h = UnitHelper.ToExtFlow(tempFlow, 14);
                            UnitHelper.ToExtFlow(tempFlow, 15);

                            stageFeedPress = UnitHelper.ToExtPres(tempPress, 9);
                            stageOutPress = stageFeedPress;

                            tempFlow = 0;
                            tempPress = 0;

                            tempFlow = WinflowsData.streams[streamPerm].Flow;

                            permFlowGpm = UnitHelper.ToExtFlow(tempFlow, 5);
                            permFlowM3h = UnitHelper.ToExtFlow(tempFlow, 14);
                            UnitHelper.ToExtFlow(tempFlow, 15);

                            tempFlow = 0;
                            tempPress = 0;

                            tempFlow = RODataHelper.GetROStageConcFlow(RODataHelper.roData[streamIndex], totNumBanks - 1);
                            tempIons = RODataHelper.GetROStageConcIons(RODataHelper.roData[streamIndex], totNumBanks - 1);
                            tempPress = RODataHelper.GetROStageConcPress(RODataHelper.roData[streamIndex], totNumBanks - 1);
                            tempFlow = GetCalculatedFlow(tempFlow, tempIons);

                            concFlowGpm = UnitHelper.ToExtFlow(tempFlow, 5);
                            concFlowM3h = UnitHelper.ToExtFlow(tempFlow, 14);
                            concFlowM3d = UnitHelper.ToExtFlow(tempFlow, 15);
                            concPress = UnitHelper.ToExtPres(tempPress, 9);

                            if (WorkExch.Rows.Count > 0)
                            {
                                // A DBNull outlet pressure leaves turboOutPress at 0.
                                if (WorkExch.Rows[0]["Value"] != DBNull.Value)
                                {
                                    turboOutPress = UnitHelper.ToExtPres(Convert.ToDouble(WorkExch.Rows[0]["Value"]), 9);
                                }
                            }

                            Globals.IsTurboCalculated = true;
                            break;
                        }
                        // For a later stage, the turbo boosts the concentrate of the stage before
                        // it. Its flow and pressure become the high-pressure side, and stage 1's
                        // feed pressure is kept for the pump power.
                        if (Globals.TurboOnStage == i + 1)
                        {
                            feedFlowGpm = UnitHelper.ToExtFlow(WinflowsData.streams[streamFeed].Flow, 5);
                            feedFlowM3h = UnitHelper.ToExtFlow(WinflowsData.streams[streamFeed].Flow, 14);
                            feedFlowM3d = UnitHelper.ToExtFlow(WinflowsData.streams[streamFeed].Flow, 15);
                            pumpInletPress = UnitHelper.ToExtPres(Convert.ToDouble(dr["InletPress"]), 9);
                            feedTDS = StreamsHelper.GetStreamTDS(streamFeed);

                            tempFlow = RODataHelper.GetROStageConcFlow(RODataHelper.roData[streamIndex], i - 1);
                            tempIons = RODataHelper.GetROStageConcIons(RODataHelper.roData[streamIndex], i - 1);
                            tempPress = RODataHelper.GetROStageConcPress(RODataHelper.roData[streamIndex], i - 1);
                            tempFlow = GetCalculatedFlow(tempFlow, tempIons);

                            hpFlowGpm = UnitHelper.ToExtFlow(tempFlow, 5);
                            hpFlowM3h = UnitHelper.ToExtFlow(tempFlow, 14);
                            hpFlowM3d = UnitHelper.ToExtFlow(tempFlow, 15);
                            boostedPress = UnitHelper.ToExtPres(tempPress, 9);
                            turboInletPress = boostedPress;

                            stage1FeedPress = RODataHelper.GetROStageFeedPress(RODataHelper.roData[streamIndex], 0);
                            stage1FeedPress = UnitHelper.ToExtPres(stage1FeedPress, 9);

                            stageFeedFlowM3h = hpFlowM3h;

                            tempPress = RODataHelper.GetROStageFeedPress(RODataHelper.roData[streamIndex], i);
                            stageFeedPress = UnitHelper.ToExtPres(tempPress, 9);
                            stageOutPress = stageFeedPress;

                            tempFlow = 0;
                            tempPress = 0;

                            tempFlow = WinflowsData.streams[streamPerm].Flow;

                            permFlowGpm = UnitHelper.ToExtFlow(tempFlow, 5);
                            permFlowM3h = UnitHelper.ToExtFlow(tempFlow, 14);
                            UnitHelper.ToExtFlow(tempFlow, 15);

                            tempFlow = 0;
                            tempPress = 0;
                            tempFlow = RODataHelper.GetROStageConcFlow(RODataHelper.roData[streamIndex], totNumBanks - 1);
                            tempIons = RODataHelper.GetROStageConcIons(RODataHelper.roData[streamIndex], totNumBanks - 1);
                            tempFlow = GetCalculatedFlow(tempFlow, tempIons);
                            tempPress = RODataHelper.GetROStageConcPress(RODataHelper.roData[streamIndex], totNumBanks - 1);

                            concFlowGpm = UnitHelper.ToExtFlow(tempFlow, 5);
                            concFlowM3h = UnitHelper.ToExtFlow(tempFlow, 14);
                            concFlowM3d = UnitHelper.ToExtFlow(tempFlow, 15);
                            concPress = UnitHelper.ToExtPres(tempPress, 9);

                            if (WorkExch.Rows.Count > 0)
                            {
                                if (WorkExch.Rows[0]["Value"] != DBNull.Value)
                                {
                                    turboOutPress = UnitHelper.ToExtPres(Convert.ToDouble(WorkExch.Rows[0]["Value"]), 9);
                                }
                            }
                            Globals.IsTurboCalculated = true;
                            break;
                        }
                    }
                }

                if (Globals.IsTurboCalculated)
                {
                    #region store inputs

                    recovery = Convert.ToDouble(WinflowsData.FlowSpecification.Rows[0]["Recovery1"]);


                    #endregion

                    #region KWA for WEX

                    if (WorkExch.Rows.Count > 0)
                    {
                        powerCost = Convert.ToDouble(WorkExch.Rows[1]["Value"]);
                        turboEffi = Convert.ToDouble(WorkExch.Rows[9]["Value"]);
                        // The turbine recovers concentrate flow × pressure drop / 36 kW times its
                        // efficiency. For example, 60 m³/h dropping from 60 to 2 bar gives 96.7
                        // kW, and at 50 % that is 48.3 kW.
                        turboPower = concFlowM3h * (concPress - turboOutPress) / 36 * (turboEffi / 100);

                        // The recovered power is spread over the boosted flow as a pressure: 48.3
                        // × 36 / 100 m³/h ≈ 17.4 bar.
                        boostPressure = turboPower * 36 / hpFlowM3h;

                        Globals.TurboBoostPressure = UnitHelper.ToIntPres(boostPressure, 9);
                        if (Globals.TurboOnStage == 1)
                        {
                            // On stage 1 the pump only needs the stage feed pressure minus the
                            // boost, for example 65 − 17.4 = 47.6 bar. For later stages
                            // boostedPress stays the previous stage's concentrate pressure.
                            boostedPress = stageFeedPress - boostPressure;
                        }
                        turboInletPress = boostedPress;
                        calcPumpEffi = Convert.ToDouble(dr["Efficiency"]);
                        calcMotorEffi = Convert.ToDouble(dr["MotorEff"]);
                        calcVFDEffi = Convert.ToDouble(dr["VFDEff"]);

                        //Pressure Boost KWA (WEX2, WEX3, etc)
                        if (Globals.TurboOnStage > 1)
                        {
                            // For later stages only the pump power is set; net power, specific
                            // energy and savings stay 0.
                            pumpKW = (feedFlowM3h * (stage1FeedPress - pumpInletPress)) /
                                    (calcMotorEffi / 100) / (calcPumpEffi / 100) / (calcVFDEffi / 100) /
                                    36 * 1;
                        }

                        if (Globals.TurboOnStage == 1)
                        {
                            // Pump flow 100 m³/h from 2 to 47.6 bar: 126.7 kW, divided by 0.96 ×
                            // 0.89 × 0.97 ≈ 0.829, gives ≈ 152.8 kW.
                            pumpKW = (hpFlowM3h * (boostedPress - pumpInletPress)) /
                                (calcMotorEffi / 100) / (calcPumpEffi / 100) / (calcVFDEffi / 100) /
                                36 * 1;
                            netPumpKW = pumpKW;

                            specificEnergy = netPumpKW / permFlowM3h;
                            // kWh/m³ divided by 264.2 gallons per m³, times 1000, gives kWh per
                            // thousand gallons. For example, 3 kWh/m³ gives ≈ 11.4.
                            specificEnergyKgal = specificEnergy / 264.2 * 1000;

                            double originalPumpKW = 0;
                            // Baseline is the same flow pumped to the full stage feed pressure,
                            // 100 × 63 / 36 / 0.829 ≈ 211 kW. Savings are then ≈ 58 kW, and annual
                            // savings at 0.1 per kWh about 51,000.
                            originalPumpKW = (stageFeedFlowM3h * (stageFeedPress - pumpInletPress)) /
                                    (calcPumpEffi / 100) / (calcMotorEffi / 100) / (calcVFDEffi / 100) /
                                    36 * 1;

                            powerSavings = originalPumpKW - netPumpKW;

                            //Energy Savings
                            energySavings = powerSavings * 24 * 365 * powerCost / 1;
                        }

                        double calcTotalbanks = 0;
                        double originalInletPress = 0;
                        // Stage 0 feed pressure is stored raw in row 4. The bank pressure drops
                        // are summed for row 5.
                        originalInletPress = RODataHelper.GetROStageFeedPress(RODataHelper.roData[streamIndex], 0);
                        for (int x = 0; x < totNumBanks; x++)
                        {
                            calcTotalbanks = calcTotalbanks + RODataHelper.GetROStageDP(RODataHelper.roData[streamIndex], x);
                        }

                        #region Store variables into data field

                        // Permeate flow goes back to internal units. Power, efficiency and energy
                        // rows are stored as computed.
                        WorkExch.Rows[2]["Value"] = UnitHelper.ToIntFlow(permFlowGpm, 5);
                        WorkExch.Rows[3]["Value"] = recovery;
                        WorkExch.Rows[4]["Value"] = originalInletPress;
                        WorkExch.Rows[5]["Value"] = calcTotalbanks;
                        WorkExch.Rows[6]["Value"] = feedTDS;
                        WorkExch.Rows[7]["Value"] = calcPumpEffi;
                        WorkExch.Rows[8]["Value"] = calcMotorEffi;
                        WorkExch.Rows[9]["Value"] = turboEffi;
                        WorkExch.Rows[10]["Value"] = turboPower;
                        WorkExch.Rows[11]["Value"] = UnitHelper.ToIntPres(boostPressure, 9);
                        WorkExch.Rows[12]["Value"] = pumpKW;
                        WorkExch.Rows[13]["Value"] = powerSavings;
                        WorkExch.Rows[14]["Value"] = netPumpKW;
                        WorkExch.Rows[15]["Value"] = specificEnergy;
                        WorkExch.Rows[16]["Value"] = specificEnergyKgal;
                        WorkExch.Rows[17]["Value"] = energySavings;
                        WorkExch.Rows[18]["Value"] = UnitHelper.ToIntPres(turboInletPress, 9);

                        Globals.TurboInletPressure = UnitHelper.ToIntPres(turboInletPress, 9);
                        WorkExch.Rows[19]["Value"] = UnitHelper.ToIntPres(stageOutPress, 9);

                        if (WorkExch.Rows.Count > 0)
                        {
                            //Commit to Database
                            if (bAdded)
                            {
                                try
                                {
                                    // The default table replaces the
                                    // WinflowsData.PressureExchanger rows. UnitID 3 rows are
                                    // flow-converted and UnitID 5 rows power-converted. Rows with
                                    // UnitIDs other than 0, 2, 3 and 5 are not copied.
                                    DataTable dtUnit = WorkExch.Copy();
                                    WinflowsData.PressureExchanger.Rows.Clear();
                                    foreach (DataRow drUnit in dtUnit.Rows)
                                    {
                                        if (Convert.ToDouble(drUnit["UnitID"]) == 0)
                                        {
                                            WinflowsData.PressureExchanger.Rows.Add(drUnit["PressExchID"], drUnit["UnitID"], drUnit["ParamType"], drUnit["ParamID"], drUnit["Parameter"], drUnit["Unit"], drUnit["Value"]);
                                        }
                                        else if (Convert.ToDouble(drUnit["UnitID"]) == 2)
                                        {
                                            // Pressure rows are stored unchanged here, as in the
                                            // work exchanger and Pelton paths.
                                            WinflowsData.PressureExchanger.Rows.Add(drUnit["PressExchID"], drUnit["UnitID"], drUnit["ParamType"], drUnit["ParamID"], drUnit["Parameter"], drUnit["Unit"], drUnit["Value"]);
                                        }
                                        else if (Convert.ToDouble(drUnit["UnitID"]) == 3)
                                        {
                                            WinflowsData.PressureExchanger.Rows.Add(drUnit["PressExchID"], drUnit["UnitID"], drUnit["ParamType"], drUnit["ParamID"], drUnit["Parameter"], drUnit["Unit"], UnitHelper.ToIntFlow(Convert.ToDouble(drUnit["Value"]), UnitHelper.FlowUnit));
                                        }
                                        else if (Convert.ToDouble(drUnit["UnitID"]) == 5)
                                        {
                                            WinflowsData.PressureExchanger.Rows.Add(drUnit["PressExchID"], drUnit["UnitID"], drUnit["ParamType"], drUnit["ParamID"], drUnit["Parameter"], drUnit["Unit"], UnitHelper.ToIntPower(Convert.ToDouble(drUnit["Value"]), UnitHelper.PowerUnit));
                                        }
                                    }
                                }
                                catch (Exception)
                                {

                                }
                            }
                        }
                        #endregion
                    }
                    // Runs once a stage matched, even if the table has no rows, in which case
                    // turboOutPress is 0. The brine leaves at the turbine outlet pressure.
                    StreamsHelper.CopyStream(streamBrine, streamBrineMix, false);
                    StreamsHelper.SetStreamPressure(streamBrineMix, (float)UnitHelper.ToIntPres(turboOutPress, 9)); //this was not copied with the copy stream, so reset it.
                    StreamsHelper.CopyStream(streamBrineMix, streamBrineOut, false);
                    if (Globals.TurboOnStage == 1)
                    {

                        // Only stage 1 produces a boosted feed stream. It carries the feed at the
                        // pressure the pump must still supply.
                        StreamsHelper.CopyStream(streamFeed, streamFeedOut, false);
                        StreamsHelper.SetStreamPressure(streamFeedOut, (float)UnitHelper.ToIntPres(boostedPress, 9)); //this was not copied with the copy stream, so reset it.
                    }
                    #endregion
                }
            }
            catch (Exception)
            {



            }


            return _return;
        }

        /// <summary>
        /// Corrects a flow for solution density and solute content, using the ion array and
        /// Globals.Temperature. Despite its name, calcFlow holds the density.
        /// </summary>
        private static double GetCalculatedFlow(double Inflow, double[] Ion)
        {
            double calcFlow = 0;
            double ions = 0;

            ions = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(Ion));
            calcFlow = Chemistry.DensityFromMolal(ions, Globals.Temperature);
            // A zero flow is returned as 0 without division. Otherwise the flow is divided by the
            // density and by the water fraction 1 − wt%/100, the constant being ≈ 0.01. For
            // example, 3.5 wt% gives a divisor of 0.965 on top of the density.
            if (Inflow != 0)
            {
                Inflow = Inflow / calcFlow / (1 - 0.00999999977648258 * ions);
            }

            return Inflow;
        }

        /// <summary>
        /// Original Calculate Turbo
        /// </summary>
        /// <param name="WorkExch"></param>
        /// <returns></returns>
        public static double OriginalCalculateTurbo(DataTable WorkExch)
        {
            // variables declared and assigned initial values
            double _return = 0;
            // Treats the turbo as boosting the whole plant feed against the high-pressure feed in
            // slot 6. It uses its own efficiency fits, and returns 0.
            double feedTDS = 0;
            double recovery = 0;
            double feedFlowGpm = 0;
            double feedFlowM3h = 0;
            double feedFlowM3d = 0;
            double pumpInletPress = 0;
            double turboFlowGpm = 0;
            double turboFlowM3h = 0;
            double boostedPress = 0;
            double hpFlowGpm = 0;
            double hpFlowM3h = 0;
            double hpPress = 0;
            double permFlowM3h = 0;
            double brineFlowGpm = 0;
            double brineFlowM3h = 0;
            double brinePress = 0;
            double turboOutPress = 0;
            double turboPower = 0;
            double boostPressure = 0;
            double powerCost = 0;
            double powerSavings = 0;
            double calcPumpEffi = 0;
            double calcMotorEffi = 0;
            double pumpKW = 0;
            double turboEffi = 0;
            double netPumpKW = 0;
            double specificEnergy = 0;
            double specificEnergyKgal = 0;
            double energySavings = 0;
            int streamFeed = 0;
            int streamFeedOut = 0;
            int streamHPFeed = 0;
            int streamPerm = 0;
            int streamBrine = 0;
            int streamBrineMix = 0;
            int streamBrineOut = 0;

            streamFeed = 5;
            streamFeedOut = 35;
            streamHPFeed = 6;
            streamBrineMix = 38;


            if (FlowsheetData.isSingleStage)
            {
                streamPerm = 30;
                streamBrine = 8;
                streamBrineOut = 34;
            }
            else if (FlowsheetData.isTwoPass || FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
            {
                streamPerm = 9;
                streamBrine = 8;
                streamBrineOut = 10;
            }
            else if (FlowsheetData.isTwoStage)
            {
                streamPerm = 14;
                streamBrine = 15;
                streamBrineOut = 16;
            }

            #region Pump Object

            DataRow dr = null;
            dr = WinflowsData.Pump.Rows.Find(1);
            if (dr == null)
            {
                dr = WinflowsData.Pump.Rows.Add(1, false, 0, 89, 96, 97, 0);
            }
            #endregion

            // doubles for getting data from streams
            feedFlowGpm = UnitHelper.ToExtFlow(WinflowsData.streams[streamFeed].Flow, 5);
            feedFlowM3h = UnitHelper.ToExtFlow(WinflowsData.streams[streamFeed].Flow, 14);
            feedFlowM3d = UnitHelper.ToExtFlow(WinflowsData.streams[streamFeed].Flow, 15);
            pumpInletPress = UnitHelper.ToExtPres(Convert.ToDouble(dr["InletPress"]), 9);
            // TDS estimated from ionic strength as 1000·IS/(19.92 + 1.0049·IS) × 1000. For
            // example, IS 0.7 gives 700 / 20.62 × 1000 ≈ 33,940.
            feedTDS = 1000f * StreamsHelper.CalculateStreamIS(streamFeed) / (19.92 + 1.0049 * StreamsHelper.CalculateStreamIS(streamFeed)) * 1000;

            // The turbo's pump side carries the full feed flow.
            turboFlowGpm = feedFlowGpm;
            turboFlowM3h = feedFlowM3h;

            hpPress = UnitHelper.ToExtPres(WinflowsData.streams[streamHPFeed].Pressure, 9);
            hpFlowGpm = UnitHelper.ToExtFlow(WinflowsData.streams[streamHPFeed].Flow, 5);
            hpFlowM3h = UnitHelper.ToExtFlow(WinflowsData.streams[streamHPFeed].Flow, 14);
            UnitHelper.ToExtFlow(WinflowsData.streams[streamHPFeed].Flow, 15);
            recovery = Convert.ToDouble(WinflowsData.FlowSpecification.Rows[0]["Recovery1"]);
            UnitHelper.ToExtFlow(WinflowsData.streams[streamPerm].Flow, 5);
            permFlowM3h = UnitHelper.ToExtFlow(WinflowsData.streams[streamPerm].Flow, 14);
            UnitHelper.ToExtFlow(WinflowsData.streams[streamPerm].Flow, 15);
            brineFlowGpm = UnitHelper.ToExtFlow(WinflowsData.streams[streamBrine].Flow, 5);
            brineFlowM3h = UnitHelper.ToExtFlow(WinflowsData.streams[streamBrine].Flow, 14);
            UnitHelper.ToExtFlow(WinflowsData.streams[streamBrine].Flow, 15);
            brinePress = UnitHelper.ToExtPres(WinflowsData.streams[streamBrine].Pressure, 9);
            StreamsHelper.CopyStream(streamBrine, streamBrineMix, false);
            UnitHelper.ToExtFlow(WinflowsData.streams[streamBrineMix].Flow, 5);
            UnitHelper.ToExtFlow(WinflowsData.streams[streamBrineMix].Flow, 14);
            UnitHelper.ToExtFlow(WinflowsData.streams[streamBrineMix].Flow, 15);
            turboOutPress = UnitHelper.ToExtPres(Convert.ToDouble(WorkExch.Rows[0]["Value"]), 9);


            if (WorkExch.Rows.Count > 0)
            {
                powerCost = Convert.ToDouble(WorkExch.Rows[1]["Value"]);

                // Efficiency is the product of two log fits, one in feed flow and one in brine
                // flow, over 10000, capped at 0.8, as a percentage. For example, 1000 and 600 gpm
                // give 77.8 × 75.0 / 10000 ≈ 0.583, that is 58.3 %.
                turboEffi = Math.Min((5.5518 * Math.Log(turboFlowGpm) + 39.437) * (5.5518 * Math.Log(brineFlowGpm) + 39.437) / 10000, 0.8) * 100;

                turboPower = brineFlowM3h * (brinePress - turboOutPress) / 36 * (turboEffi / 100);
                boostPressure = turboPower * 36 / turboFlowM3h;
                // The pump need only reach the high-pressure feed pressure minus the boost.
                boostedPress = hpPress - boostPressure;

                // In manual mode the pump row's efficiency gains 2 points. In automatic mode it is
                // 90 below 100 gpm, otherwise a log fit capped at 89, with the motor on a log fit
                // capped at 96.
                if (!Convert.ToBoolean(dr["isAuto"]))
                {
                    calcPumpEffi = Convert.ToDouble(dr["Efficiency"]) + 2;
                    calcMotorEffi = Convert.ToDouble(dr["MotorEff"]);
                }
                else if (Convert.ToBoolean(dr["isAuto"]))
                {
                    if (hpFlowGpm < 100)
                    {
                        calcPumpEffi = 90;
                    }
                    else
                    {
                        calcPumpEffi = Math.Min(5.5518 * Math.Log(hpFlowGpm) + 39.437, 89);
                    }
                    calcMotorEffi = Math.Min(96, 1.1247 * Math.Log(hpFlowGpm) + 86);
                }

                // Uses the kW rule flow × bar / 36 over the motor and pump efficiencies; no VFD
                // term enters here.
                pumpKW = turboFlowM3h * (boostedPress - pumpInletPress) / (calcMotorEffi / 100) / (calcPumpEffi / 100) / 36 * 1;
                netPumpKW = pumpKW;
                specificEnergy = netPumpKW / permFlowM3h;
                specificEnergyKgal = specificEnergy / 264.2 * 1000;

                #region Recovery Pump Calculations

                // Baseline pumps the high-pressure flow to its full pressure from zero suction. Up
                // to 26 m³/h the pump efficiency is fixed at 0.9; above that it is the log fit
                // capped at 0.89. Savings are that baseline minus net pump power.
                if (hpFlowM3h <= 26)
                {
                    powerSavings = hpFlowM3h * hpPress / 0.9 / Math.Min(0.96, (1.1247 * Math.Log(hpFlowGpm) + 86) / 100) / 36 * 1 - netPumpKW;
                }
                else
                {
                    powerSavings = hpFlowM3h * hpPress / Math.Min((5.5518 * Math.Log(hpFlowGpm) + 39.437) / 100, 0.89) / Math.Min(0.96, (1.1247 * Math.Log(hpFlowGpm) + 86) / 100) / 36 * 1 - netPumpKW;
                }

                // Under 20 gpm of brine the annual savings are reported as 0.
                if (brineFlowGpm < 20)
                {
                    energySavings = 0;
                }
                else
                {
                    energySavings = powerSavings * 24 * 365 * powerCost / 1;
                }

                #endregion

                #region Set WorkExch row values
                WorkExch.Rows[2]["Value"] = WinflowsData.streams[streamPerm].Flow;
                WorkExch.Rows[3]["Value"] = recovery;
                WorkExch.Rows[4]["Value"] = WinflowsData.streams[streamHPFeed].Pressure;
                // Row 5 is the high-pressure feed pressure minus the brine pressure, in internal
                // units.
                WorkExch.Rows[5]["Value"] = WinflowsData.streams[streamHPFeed].Pressure - WinflowsData.streams[streamBrine].Pressure;
                WorkExch.Rows[6]["Value"] = feedTDS;
                WorkExch.Rows[7]["Value"] = calcPumpEffi;
                WorkExch.Rows[8]["Value"] = calcMotorEffi;
                WorkExch.Rows[9]["Value"] = turboEffi;
                WorkExch.Rows[10]["Value"] = turboPower;
                WorkExch.Rows[11]["Value"] = UnitHelper.ToIntPres(boostPressure, 9);
                WorkExch.Rows[12]["Value"] = pumpKW;
                WorkExch.Rows[13]["Value"] = powerSavings;
                WorkExch.Rows[14]["Value"] = netPumpKW;
                WorkExch.Rows[15]["Value"] = specificEnergy;
                WorkExch.Rows[16]["Value"] = specificEnergyKgal;
                WorkExch.Rows[17]["Value"] = energySavings;
                #endregion

                // Row 0 is applied to the brine slot as it stands, in internal units. The feed-out
                // slot carries the boosted pressure converted back.
                StreamsHelper.SetStreamPressure(streamBrineMix, Convert.ToSingle(WorkExch.Rows[0]["Value"]));
                StreamsHelper.CopyStream(streamFeed, streamFeedOut, false);
                StreamsHelper.SetStreamPressure(streamFeedOut, (float)UnitHelper.ToIntPres(boostedPress, 9));
                StreamsHelper.CopyStream(streamBrineMix, streamBrineOut, false);
            }
            return _return;
        }

        /// <summary>
        /// Calculate Pelton Wheel
        /// </summary>
        /// <param name="WorkExch"></param>
        /// <returns></returns>
        public static double CalculatePelton(DataTable WorkExch)
        {
            // Models a Pelton wheel whose shaft power offsets the high-pressure pump. It returns 0
            // and sets IsPeltonCalculated only when the table has rows.
            bool bAdded = false;
            double _return = 0;
            double feedTDS = 0;
            double recovery = 0;
            double overallEffi = 0;
            double peltonEffi = 0;
            double pumpInletPress = 0;
            double hpFlowM3h = 0;
            double hpPress = 0;
            double permFlowM3h = 0;
            double brineFlowGpm = 0;
            double brineFlowM3h = 0;
            double brinePress = 0;
            double peltonOutPress = 0;
            double peltonKW = 0;
            double powerCost = 0;
            double powerSavings = 0;
            double calEffi = 0;
            double calcMotorEffi = 0;
            double calcVFDEffi = 0;
            double pumpShaftKW = 0;
            double netShaftKW = 0;
            double motorKW = 0;
            double calcKWA = 0;
            double specificEnergy = 0;
            double specificEnergyKgal = 0;
            double energySavings = 0;

            int streamFeed = 0;
            int streamHPFeed = 0;
            int streamPerm = 0;
            int streamBrine = 0;
            int streamBrineMix = 0;
            int streamBrineOut = 0;

            streamFeed = 5;
            streamHPFeed = 6;
            streamBrineMix = 38;
            if (FlowsheetData.isSingleStage)
            {
                streamPerm = 30;
                streamBrine = 8;
                streamBrineOut = 34;
            }
            else if (FlowsheetData.isTwoPass || FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
            {
                streamPerm = 9;
                streamBrine = 8;
                streamBrineOut = 10;
            }
            else if (FlowsheetData.isTwoStage)
            {
                streamPerm = 14;
                streamBrine = 15;
                streamBrineOut = 16;
            }

            #region Set Default Data

            if (WorkExch.Rows.Count == 0)
            {
                try
                {
                    DAL dalGetDefaultPeltonWheel = new DAL();
                    DataView dvDefaultPeltonWheel = dalGetDefaultPeltonWheel.GetPeltonWheelData();
                    WorkExch = dvDefaultPeltonWheel.ToTable().Copy();
                    // The default outlet pressure is 2 atm, in internal units as the turbo's, with
                    // 60 % wheel efficiency.
                    WorkExch.Rows[0]["Value"] = 2;
                    WorkExch.Rows[1]["Value"] = 0.1;
                    WorkExch.Rows[9]["Value"] = 60;// default conversion
                    bAdded = true;

                }
                catch (Exception)
                {


                }
            }

            #endregion

            #region Pump Object

            DataRow dr = null;
            dr = WinflowsData.Pump.Rows.Find(1);
            if (dr == null)
            {
                dr = WinflowsData.Pump.Rows.Add(1, false, 0, 89, 96, 97, 0);
            }
            #endregion

            #region Get stream inputs

            UnitHelper.ToExtFlow(WinflowsData.streams[streamFeed].Flow, 5);
            UnitHelper.ToExtFlow(WinflowsData.streams[streamFeed].Flow, 14);
            UnitHelper.ToExtFlow(WinflowsData.streams[streamFeed].Flow, 15);
            pumpInletPress = UnitHelper.ToExtPres(Convert.ToDouble(dr["InletPress"]), 9);
            // Same ionic-strength TDS estimate as in OriginalCalculateTurbo.
            feedTDS = 1000f * StreamsHelper.CalculateStreamIS(streamFeed) / (19.92 + 1.0049 * StreamsHelper.CalculateStreamIS(streamFeed)) * 1000;

            hpPress = UnitHelper.ToExtPres(WinflowsData.streams[streamHPFeed].Pressure, 9);
            UnitHelper.ToExtFlow(WinflowsData.streams[streamHPFeed].Flow, 5);
            hpFlowM3h = UnitHelper.ToExtFlow(WinflowsData.streams[streamHPFeed].Flow, 14);
            UnitHelper.ToExtFlow(WinflowsData.streams[streamHPFeed].Flow, 15);
            recovery = Convert.ToDouble(WinflowsData.FlowSpecification.Rows[0]["Recovery1"]);
            UnitHelper.ToExtFlow(WinflowsData.streams[streamPerm].Flow, 5);
            permFlowM3h = UnitHelper.ToExtFlow(WinflowsData.streams[streamPerm].Flow, 14);
            UnitHelper.ToExtFlow(WinflowsData.streams[streamPerm].Flow, 15);
            brineFlowGpm = UnitHelper.ToExtFlow(WinflowsData.streams[streamBrine].Flow, 5);
            brineFlowM3h = UnitHelper.ToExtFlow(WinflowsData.streams[streamBrine].Flow, 14);
            UnitHelper.ToExtFlow(WinflowsData.streams[streamBrine].Flow, 15);
            brinePress = UnitHelper.ToExtPres(WinflowsData.streams[streamBrine].Pressure, 9);
            // The brine is copied to the mix slot here, before any check, so the else branch at
            // the end still has a stream to pass on.
            StreamsHelper.CopyStream(streamBrine, streamBrineMix, false);
            UnitHelper.ToExtFlow(WinflowsData.streams[streamBrineMix].Flow, 5);
            UnitHelper.ToExtFlow(WinflowsData.streams[streamBrineMix].Flow, 14);
            UnitHelper.ToExtFlow(WinflowsData.streams[streamBrineMix].Flow, 15);

            if (WorkExch.Rows.Count > 0)
            {
                peltonOutPress = UnitHelper.ToExtPres(Convert.ToDouble(WorkExch.Rows[0]["Value"]), 9);
            }
            #endregion

            if (WorkExch.Rows.Count > 0)
            {
                powerCost = Convert.ToDouble(WorkExch.Rows[1]["Value"]);
                peltonEffi = Convert.ToDouble(WorkExch.Rows[9]["Value"]);

                calEffi = Convert.ToDouble(dr["Efficiency"]);
                calcMotorEffi = Convert.ToDouble(dr["MotorEff"]);
                calcVFDEffi = Convert.ToDouble(dr["VFDEff"]);

                // Overall efficiency is wheel % × pump % / 10000 × 100. For example, 60 and 85
                // give 51 %.
                overallEffi = peltonEffi * calEffi / 10000 * 100;
                // The wheel returns brine flow × drop / 36 × efficiency. For example, 60 m³/h from
                // 63 to 2 bar at 60 % gives 61.0 kW.
                peltonKW = brineFlowM3h * (brinePress - peltonOutPress) / 36 * (peltonEffi / 100);
                // Pump shaft power is hydraulic power over pump efficiency: 100 m³/h from 2 to 65
                // bar at 85 % gives 205.9 kW. The net shaft power is then 144.9 kW and the motor
                // draw, at 96 %, 150.9 kW.
                pumpShaftKW = hpFlowM3h * (hpPress - pumpInletPress) / 36 / (calEffi / 100);
                netShaftKW = pumpShaftKW - peltonKW;
                motorKW = netShaftKW / (calcMotorEffi / 100);
                calcKWA = motorKW;
                specificEnergy = calcKWA / permFlowM3h;
                specificEnergyKgal = specificEnergy / 264.2 * 1000;

                #region KWA Pelton

                double originalPumpKW = 0;
                // The baseline also divides by VFD efficiency: 175 / (0.85 × 0.96 × 0.97) ≈ 221
                // kW, giving savings of ≈ 70 kW.
                originalPumpKW = hpFlowM3h * (hpPress - pumpInletPress) / (calEffi / 100) / (calcMotorEffi / 100) / (calcVFDEffi / 100) / 36 * 1;
                powerSavings = originalPumpKW - calcKWA;
                if (brineFlowGpm < 20)
                {
                    energySavings = 0;
                }
                else
                {
                    energySavings = powerSavings * 24 * 365 * powerCost / 1;
                }

                #endregion

                #region Save Values to dataview

                WorkExch.Rows[2]["Value"] = WinflowsData.streams[streamPerm].Flow;
                WorkExch.Rows[3]["Value"] = recovery;
                WorkExch.Rows[4]["Value"] = WinflowsData.streams[streamHPFeed].Pressure;
                WorkExch.Rows[5]["Value"] = WinflowsData.streams[streamHPFeed].Pressure - WinflowsData.streams[streamBrine].Pressure;
                WorkExch.Rows[6]["Value"] = feedTDS;
                WorkExch.Rows[7]["Value"] = calEffi;
                WorkExch.Rows[8]["Value"] = calcMotorEffi;
                WorkExch.Rows[9]["Value"] = peltonEffi;
                WorkExch.Rows[10]["Value"] = overallEffi;
                WorkExch.Rows[11]["Value"] = peltonKW;
                WorkExch.Rows[12]["Value"] = pumpShaftKW;
                WorkExch.Rows[13]["Value"] = netShaftKW;
                WorkExch.Rows[14]["Value"] = motorKW;
                WorkExch.Rows[15]["Value"] = powerSavings;
                WorkExch.Rows[16]["Value"] = calcKWA;
                WorkExch.Rows[17]["Value"] = specificEnergy;
                WorkExch.Rows[18]["Value"] = specificEnergyKgal;
                WorkExch.Rows[19]["Value"] = energySavings;

                // Row 0 is applied in internal units to the brine mix slot before that slot is
                // copied to the brine outlet.
                StreamsHelper.SetStreamPressure(streamBrineMix, Convert.ToSingle(WorkExch.Rows[0]["Value"]));
                StreamsHelper.CopyStream(streamBrineMix, streamBrineOut, false);
                #endregion
                if (WorkExch.Rows.Count > 0)
                {
                    //Commit to Database
                    if (bAdded)
                    {
                        try
                        {
                            // The default table replaces the WinflowsData.PeltonWheel rows. UnitID
                            // 0, 2 and 3 values are stored as they are; only UnitID 5 is
                            // converted, with the power unit.
                            DataTable dtUnit = WorkExch.Copy();
                            WinflowsData.PeltonWheel.Rows.Clear();
                            foreach (DataRow drUnit in dtUnit.Rows)
                            {
                                if (Convert.ToDouble(drUnit["UnitID"]) == 0)
                                {
                                    WinflowsData.PeltonWheel.Rows.Add(drUnit["PeltonID"], drUnit["UnitID"], drUnit["ParamType"], drUnit["ParamID"], drUnit["Parameter"], drUnit["Unit"], drUnit["Value"]);
                                }
                                else if (Convert.ToDouble(drUnit["UnitID"]) == 2)
                                {
                                    WinflowsData.PeltonWheel.Rows.Add(drUnit["PeltonID"], drUnit["UnitID"], drUnit["ParamType"], drUnit["ParamID"], drUnit["Parameter"], drUnit["Unit"], drUnit["Value"]);
                                }
                                else if (Convert.ToDouble(drUnit["UnitID"]) == 3)
                                {
                                    WinflowsData.PeltonWheel.Rows.Add(drUnit["PeltonID"], drUnit["UnitID"], drUnit["ParamType"], drUnit["ParamID"], drUnit["Parameter"], drUnit["Unit"], drUnit["Value"]);
                                }
                                else if (Convert.ToDouble(drUnit["UnitID"]) == 5)
                                {
                                    WinflowsData.PeltonWheel.Rows.Add(drUnit["PeltonID"], drUnit["UnitID"], drUnit["ParamType"], drUnit["ParamID"], drUnit["Parameter"], drUnit["Unit"], UnitHelper.ToIntPower(Convert.ToDouble(drUnit["Value"]), UnitHelper.PowerUnit));
                                }
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
                Globals.IsPeltonCalculated = true;
            }
            else
            {
                StreamsHelper.CopyStream(streamBrineMix, streamBrineOut, false);
            }
            return _return;
        }

        #region EDI
        // --EDI--

        public static double CalculateEDI(DataTable EDI, int streamInEDI)
        {
            #region Initialize Variables

            // Returns 0 when every check passes and 2 when any check flags; results rows are
            // filled only in the first case. It returns 0 early, with error 53, for a feed with
            // almost no flow. An exception anywhere in the try clears IsEDICalculated.
            double _return = 0;

            double density = 0, wtSolute = 0, alkalinity = 0, hardness = 0, conductivity = 0;
            double feedFlowGpm = 0, productFlow = 0, moduleFlow = 0, flowFactor = 0, currentOffset = 0;
            double moduleRating = 0, silicaRating = 0, co2Rating = 0, loadRating = 0, tempRating = 0;
            double silicaCurrent = 0, silicaLimitLow = 0, silicaLimitHigh = 0, silicaLimitMid = 0;
            double loadFactor = 0, tableModule = 0, maxAnionLoad = 0, maxCationLoad = 0;
            double feedSilica = 0, co2 = 0, co2AsCaCO3 = 0, caHardness = 0, mgHardness = 0;
            double temperature = 0, powerSupplyEffi = 0, userSetting = 0, selectedRating = 0, moduleType = 0;
            double anionLoad = 0, cationLoad = 0, chargeBalance = 0, currentRatio = 0, silicaRemoval = 0;
            double baseCurrent = 0;
            int ediStream = 0;
            int tableRow = 0;
            int tableColumn = 0;
            int ratingMatch = 0;

            // Indexed by moduleType − 1, giving two values for each of 18 module types, stored in
            // rows 19 and 20.
            double[,] moduleTable = new double[,] { { 171.96411183753, 265.422868270969 }, { 80.9830991793017, 124.995653081096 }, { 50.6560949598924, 78.1865813511383 }, { 35.4925928501878, 54.7820454861594 }, { 26.394491584365, 40.7393239671721 }, { 20.3290907404831, 31.3775096211805 }, { 15.9966615662818, 24.6904993740437 }, { 12.7473396856308, 19.6752416886911 }, { 10.2200893340134, 15.7744857111946 }, { 8.19828905271943, 12.6538809291974 }, { 6.54408882256984, 10.1006588348361 }, { 5.1655886307785, 7.9729737562016 }, { 3.99916539157046, 6.17262484351092 }, { 2.99937404367784, 4.62946863263319 }, { 2.13288820883758, 3.29206658320582 }, { 1.37471310335234, 2.12183978995688 }, { 1.37471310335234, 2.12183978995688 }, { 1.37471310335234, 2.12183978995688 } };

            // Row 0 holds the base currents by column. Rows 1 to 37 start with a module key in
            // column 0, followed by load values that fall along the row. The lookup picks a row by
            // key and a column by load, then reads the base current from row 0 of that column.
            double[,] currentTable = new double[,]
            {
                {0d, 5.769230769, 5.653846154, 5.538461538, 5.423076923, 5.307692308, 5.192307692, 5.076923077, 4.961538462, 4.846153846, 4.742307692, 4.615384615, 4.5, 4.384615385, 4.269230769, 4.153846154, 4.038461538, 3.923076923, 3.807692308, 3.692307692, 3.576923077, 3.461538462, 3.346153846, 3.230769231, 3.115384615, 3d, 2.884615385, 2.769230769, 2.653846154, 2.538461538, 2.423076923, 2.307692308, 2.192307692, 2.076923077, 1.961538462, 1.846153846, 1.730769231, 1.615384615, 1.5, 1.384615385, 1.269230769, 1.153846154, 1.038461538, 0.923076923, 0.807692308, 0.692307692, 0.576923077},
                {1d, 71.07586708, 69.88040305, 68.68104308, 67.47769245, 66.27025206, 65.05861814, 63.84268192, 62.62232927, 61.39744029, 60.29105756, 58.93354229, 57.69426053, 56.44989585, 55.20029204, 53.94528373, 52.68469558, 51.41834138, 50.14602299, 48.86752927, 47.58263473, 46.29109807, 44.99266054, 43.68704398, 42.37394863, 41.05305064, 39.72399903, 38.38641233, 37.03987447, 35.68393005, 34.31807862, 32.94176785, 31.5543853, 30.15524829, 28.74359153, 27.31855158, 25.87914731, 24.42425483, 22.95257494, 21.46258998, 19.95250558, 18.42017004, 16.86295953, 15.27760933, 13.65995526, 12.00451728, 10.3037847},
                {1.5, 68.83424179, 67.67935888, 66.52065937, 65.35805035, 64.19143462, 63.02071039, 61.84577097, 60.66650439, 59.48279302, 58.4135504, 57.10153459, 55.90371995, 54.70092428, 53.49299431, 52.27976779, 51.06107266, 49.83672618, 48.60653396, 47.37028876, 46.1277693, 44.87873877, 43.6229432, 42.36010958, 41.08994369, 39.81212762, 38.52631684, 37.23213685, 35.92917919, 34.61699674, 33.29509813, 31.96294102, 30.61992399, 29.26537664, 27.89854737, 26.51858813, 25.1245352, 23.71528456, 22.28955984, 20.84586996, 19.38245178, 17.89719081, 16.38750833, 14.85019536, 13.2811582, 11.67500878, 10.02436114},
                {2d, 67.09904004, 65.97557024, 64.84834526, 63.71727359, 62.5822595, 61.44320273, 60.29999819, 59.15253558, 58.00069907, 56.96020593, 55.68341045, 54.51769476, 53.3470769, 52.1714059, 50.9905219, 49.8042554, 48.61242636, 47.41484324, 46.21130186, 45.00158419, 43.78545689, 42.56266969, 41.33295358, 40.0960186, 38.85155146, 37.59921263, 36.338633, 35.06940999, 33.79110289, 32.50322736, 31.2052488, 29.89657432, 28.57654303, 27.24441392, 25.89935084, 24.54040357, 23.16648344, 21.7763318, 20.36847811, 18.9411834, 17.49236201, 16.01947013, 14.5193419, 12.98793822, 11.41994219, 9.808064396},
                {2.5, 65.63932994, 64.54228591, 63.44153837, 62.33699698, 61.22856725, 60.1161502, 58.99964211, 57.87893408, 56.75391177, 55.73760367, 54.4904367, 53.35172372, 52.20817493, 51.05964126, 49.90596489, 48.74697844, 47.58250416, 46.4123529, 45.23632308, 44.05419938, 42.86575138, 41.67073194, 40.46887538, 39.25989537, 38.04348248, 36.81930138, 35.5869875, 34.34614321, 33.0963332, 31.83707903, 30.56785261, 29.28806825, 27.99707302, 26.69413484, 25.3784276, 24.04901238, 22.70481348, 21.34458711, 19.96688002, 18.56997359, 17.1518064, 15.70986401, 14.24101684, 12.74127171, 11.20537159, 9.626108299},
                {3d, 64.35208947, 63.27834892, 62.20095041, 61.11980466, 60.03481826, 58.94589337, 57.85292745, 56.75581286, 55.65443656, 54.65945595, 53.43841679, 52.32351607, 51.20383804, 50.07923534, 48.94955191, 47.81462228, 46.6742707, 45.52831016, 44.37654131, 43.21875125, 42.05471215, 40.88417962, 39.70689092, 38.5225629, 37.33088956, 36.13153925, 34.92415143, 33.70833282, 32.48365287, 31.24963835, 30.00576691, 28.7514592, 27.48606933, 26.20887308, 24.91905318, 23.61568071, 22.29769137, 20.96385449, 19.61273209, 18.24262346, 16.85148857, 15.43683888, 13.99557682, 12.52374967, 11.01615322, 9.465650924},
                {3.5, 63.18221199, 62.12965025, 61.07347195, 60.01358876, 58.94990826, 57.88233365, 56.81076346, 55.7350912, 54.655205, 53.67960737, 52.48231384, 51.38905431, 50.29107066, 49.18821703, 48.08033902, 46.96727286, 45.84884462, 44.72486921, 43.59514936, 42.45947436, 41.31761869, 40.16934049, 39.0143797, 37.85245605, 36.68326664, 35.50648321, 34.32174883, 33.12867421, 31.92683311, 30.71575705, 29.49492887, 28.263775, 27.02165594, 25.76785463, 24.5015618, 23.22185766, 21.92768825, 20.61783483, 19.29087327, 17.94511919, 16.57855195, 15.18870658, 13.77251456, 12.32606, 10.84418667, 9.319823105},
                {4d, 62.09665462, 61.06374519, 60.02725763, 58.98710449, 57.94319425, 56.89543107, 55.8437145, 54.7879391, 53.72799408, 52.77038238, 51.59512299, 50.52194484, 49.44409191, 48.36141978, 47.27377554, 46.18099701, 45.08291195, 43.97933709, 42.87007703, 41.75492311, 40.633652, 39.50602412, 38.37178193, 37.23064783, 36.08232181, 34.92647872, 33.76276502, 32.59079509, 31.4101467, 30.22035578, 29.02091, 27.81124113, 26.59071562, 25.35862302, 24.11416154, 22.85641981, 21.58435348, 20.29675488, 18.99221276, 17.66905784, 16.32528752, 14.95845867, 13.56552975, 12.14261902, 10.68461479, 9.184505974},
                {4.5, 61.07395384, 60.0595588, 59.04162184, 58.02005631, 56.99477158, 55.96567271, 54.93266018, 53.89562955, 52.85447107, 51.91380387, 50.75930278, 49.70504326, 48.64615543, 47.58249623, 46.51391416, 45.44024856, 44.36132877, 43.2769732, 42.18698827, 41.09116721, 39.98928874, 38.88111549, 37.76639224, 36.64484392, 35.51617324, 34.38005799, 33.23614782, 32.08406056, 30.92337778, 29.75363953, 28.57433805, 27.38491015, 26.18472786, 24.97308699, 23.74919276, 22.51214175, 21.26089868, 19.9942663, 18.71084546, 17.40898115, 16.08668775, 14.7415427, 13.3705299, 11.96979975, 10.53428252, 9.057024056},
                {5d, 60.09930028, 59.10254982, 58.10229194, 57.09844077, 56.09090651, 55.07959508, 54.06440786, 53.04524135, 52.02198681, 51.09746804, 49.96275002, 48.9265203, 47.88570659, 46.84016708, 45.78975163, 44.73430102, 43.6736461, 42.60760689, 41.53599151, 40.45859505, 39.37519814, 38.28556551, 37.18944419, 36.0865615, 34.97662275, 33.8593085, 32.73427148, 31.60113279, 30.45947761, 29.30884994, 28.14874638, 26.9786085, 25.7978137, 24.60566372, 23.40137048, 22.18403813, 20.95264002, 19.70598885, 18.44269701, 17.16112306, 15.85929758, 14.53481761, 13.18469127, 11.80509965, 10.39101298, 8.935531331},
                {5.5, 59.16197008, 58.18218853, 57.19893271, 56.21211755, 55.22165403, 54.22744889, 53.22940438, 52.22741791, 51.22138169, 50.31239296, 49.19670043, 48.17781009, 47.15437835, 46.12626466, 45.09332017, 44.05538702, 43.01229753, 41.96387327, 40.90992402, 39.85024659, 38.78462352, 37.71282152, 36.63458978, 35.54965794, 34.45773379, 33.35850059, 32.25161398, 31.13669824, 30.01334203, 28.88109313, 27.7394523, 26.58786577, 25.42571602, 24.25231055, 23.0668677, 21.8684989, 20.65618582, 19.42875069, 18.18481703, 16.92275644, 15.64061508, 14.33600884, 13.00596915, 11.64670658, 10.2532298, 8.818691046},
                {6d, 58.25387466, 57.29053275, 56.32374873, 55.35343823, 54.37951301, 53.40188063, 52.42044416, 51.43510189, 50.44574696, 49.55180391, 48.45454348, 47.45245171, 46.44585982, 45.43462844, 44.41860999, 43.39764794, 42.37157603, 41.34021733, 40.30338319, 39.26087216, 38.21246856, 37.15794108, 36.09704096, 35.02950008, 33.95502867, 32.87331258, 31.78401028, 30.68674914, 29.58112115, 28.46667779, 27.34292387, 26.20931007, 25.06522385, 23.90997826, 22.74279786, 21.56280115, 20.36897784, 19.16015942, 17.93498017, 16.69182433, 15.42875315, 14.1434008, 12.83282127, 11.49325369, 10.11974399, 8.70549494},
                {6.5, 57.3686884, 56.42137141, 55.47064362, 54.51642142, 53.55861729, 52.59713956, 51.63189215, 50.66277419, 49.68967972, 48.81040277, 47.73110944, 46.74539245, 45.75521558, 44.76044061, 43.7609212, 42.75650212, 41.74701847, 40.73229479, 39.712144, 38.68636629, 37.65474777, 36.61705899, 35.57305325, 34.52246462, 33.46500564, 32.40036475, 31.32820315, 30.24815122, 29.15980421, 28.0627172, 26.95639893, 25.84030445, 24.71382607, 23.57628222, 22.42690357, 21.26481546, 20.08901547, 18.8983441, 17.69144612, 16.46671811, 15.22223602, 13.95565182, 12.66404151, 11.34367207, 9.989625729, 8.595154512},
                {7d, 56.50129527, 55.56968107, 54.63468678, 53.69622948, 52.75422238, 51.80857459, 50.85919082, 49.90597104, 48.94881018, 48.08390453, 47.02221715, 46.05254579, 45.07845397, 44.09980463, 43.11645261, 42.12824396, 41.13501513, 40.1365921, 39.13278931, 38.12340856, 37.10823771, 36.08704917, 35.05959822, 34.02562107, 32.98483257, 31.93692364, 30.8815582, 29.81836955, 28.74695616, 27.66687662, 26.57764354, 25.47871622, 24.36949174, 23.24929381, 22.11735906, 20.97281958, 19.81468061, 18.64179153, 17.45280735, 16.24613675, 15.01987009, 13.77167678, 12.49865439, 11.19709718, 9.862122971, 8.487032037},
                {7.5, 55.64742046, 54.73126433, 53.81175833, 52.88882023, 51.96236397, 51.03229941, 50.09853204, 49.16096267, 48.2194871, 47.36872877, 46.32437294, 45.37049714, 44.4122397, 43.44946466, 42.48202806, 41.5097772, 40.53254987, 39.55017344, 38.56246386, 37.56922454, 36.57024502, 35.56529956, 34.55414539, 33.53652082, 32.51214299, 31.48070526, 30.44187421, 29.39528603, 28.34054236, 27.27720522, 26.20479104, 25.12276335, 24.03052385, 22.92740151, 21.8126388, 20.68537445, 19.54462127, 18.38923732, 17.21788776, 16.02899316, 14.82065803, 13.59056899, 12.33584483, 11.05280667, 9.736607343, 8.380594651},
                {8d, 54.80337362, 53.90249764, 52.99830166, 52.09070414, 51.17961973, 50.26495903, 49.34662832, 48.42452924, 47.49855841, 46.66178458, 45.63456082, 44.69629877, 43.75369345, 42.80661001, 41.85490565, 40.89842891, 39.93701889, 38.97050437, 37.99870277, 37.02141908, 36.03844454, 35.04955521, 34.05451024, 33.05305005, 32.044894, 31.02973789, 30.00725091, 28.97707214, 27.93880631, 26.89201888, 25.83623003, 24.77090743, 23.69545744, 22.60921414, 21.51142582, 20.40123777, 19.27767026, 18.13958998, 16.98567206, 15.81434885, 14.62373887, 13.41154572, 12.17490919, 10.91017691, 9.612536381, 8.275382342},
                {8.5, 53.96586074, 53.08014662, 52.19114215, 51.29876645, 50.40293489, 49.50355881, 48.60054527, 47.6937967, 46.7832106, 45.960313, 44.95008869, 44.02731953, 43.10024516, 42.16873184, 41.23263793, 40.2918132, 39.34609806, 38.39532265, 37.43930588, 36.47785431, 35.51076085, 34.53780335, 33.55874289, 32.57332193, 31.58126209, 30.58226156, 29.57599214, 28.56209573, 27.54018019, 26.50981435, 25.47052212, 24.42177532, 23.36298485, 22.29348993, 21.21254461, 20.11930066, 19.01278579, 17.89187522, 16.755254, 15.60136615, 14.4283441, 13.23390832, 12.01521938, 10.76865129, 9.489425881, 8.170984507},
                {9d, 53.1318384, 52.26122295, 51.38734667, 50.51012935, 49.62948708, 48.74533192, 47.8575717, 46.96610967, 46.07084417, 45.26176497, 44.26846926, 43.36112842, 42.44952027, 41.53351218, 40.61296366, 39.68772571, 38.75764002, 37.82253814, 36.88224042, 35.93655498, 34.98527641, 34.02818434, 33.06504176, 32.0955932, 31.11956248, 30.13665019, 29.14653074, 28.14884884, 27.14321544, 26.12920275, 25.1063384, 24.07409829, 23.03189792, 21.97908159, 20.91490905, 19.83853859, 18.74900529, 17.64519286, 16.52579626, 15.38927111, 14.23376369, 13.05701126, 11.85619512, 10.62771551, 9.366828474, 8.067021775},
                {9.5, 52.29839288, 51.44286566, 50.5841071, 49.72203769, 48.85657419, 47.98762943, 47.11511199, 46.23892593, 45.35897043, 44.56370008, 43.58732126, 42.69539806, 41.79924544, 40.89873186, 39.99371797, 39.08405602, 38.16958898, 37.25014977, 36.32556023, 35.39563002, 34.46015541, 33.51891779, 32.57168209, 31.61819488, 30.65818219, 29.69134702, 28.71736636, 27.73588777, 26.74652524, 25.74885439, 24.74240655, 23.72666173, 22.70103997, 21.66489069, 20.61747935, 19.5579707, 18.48540722, 17.39868112, 16.29649722, 15.17732275, 14.03931786, 12.88023655, 11.69728084, 10.4868772, 9.244315858, 7.963130945},
                {10d, 51.46263164, 50.62223457, 49.77863575, 48.93175632, 48.08151377, 47.22782166, 46.37058935, 45.5097217, 44.64511875, 43.86369561, 42.90428068, 42.02781797, 41.14716382, 40.26218779, 39.37275171, 38.47870903, 37.57990404, 36.67617103, 35.76733331, 34.85320211, 33.93357536, 33.00823625, 32.07695162, 31.1394701, 30.19551996, 29.24480657, 28.28700955, 27.32177928, 26.34873284, 25.36744923, 24.37746352, 23.37825982, 22.36926274, 21.34982681, 20.31922324, 19.27662325, 18.22107675, 17.15148444, 16.06656107, 14.9647855, 13.84433176, 12.70297066, 11.53792502, 10.34564757, 9.12146284, 7.858951455},
                {10.5, 50.6215767, 49.79640561, 48.96806254, 48.13646932, 47.30154413, 46.46320129, 45.62135092, 44.77589871, 43.92674555, 43.15925733, 42.21691374, 41.35600943, 40.49095193, 39.62161187, 38.74785227, 37.86952779, 36.98648405, 36.09855672, 35.20557059, 34.30733847, 33.40365996, 32.49432006, 31.57908753, 30.65771309, 29.72992723, 28.79543775, 27.85392687, 26.90504783, 25.94842083, 24.98362826, 24.01020894, 23.02765113, 22.03538404, 21.03276733, 20.01907798, 18.99349376, 17.95507201, 16.90272203, 15.83516851, 14.75090205, 13.64811062, 12.52458198, 11.37755985, 10.2035234, 8.997831674, 7.754112094},
                {11d, 49.77205007, 48.96225833, 48.14932468, 47.33317163, 46.51371809, 45.69087912, 44.86456563, 44.03468414, 43.20113639, 42.44772345, 41.52262316, 40.67743398, 39.82813021, 38.97458362, 38.11665839, 37.25421044, 36.38708671, 35.51512427, 34.6381494, 33.7559765, 32.86840688, 31.97522734, 31.07620861, 30.17110349, 29.25964472, 28.34154256, 27.41648188, 26.48411877, 25.5440766, 24.59594118, 23.63925512, 22.67351086, 21.69814228, 20.7125142, 19.71590944, 18.70751238, 17.68638788, 16.6514539, 15.6014452, 14.5348642, 13.44991301, 12.34439645, 11.21557936, 10.05996765, 8.872955208, 7.648216717},
                {11.5, 48.91053965, 48.11634421, 47.31903735, 46.51854229, 45.71477864, 44.90766224, 44.09710481, 43.28301368, 42.46529148, 41.72615237, 40.81853862, 39.98928624, 39.15595845, 38.31842812, 37.47656063, 36.63021317, 35.77923402, 34.92346167, 34.06272392, 33.19683679, 32.32560329, 31.44881208, 30.56623587, 29.67762956, 28.78272821, 27.88124454, 26.9728661, 26.05725191, 25.13402851, 24.20278522, 23.26306846, 22.31437495, 21.35614324, 20.38774344, 19.40846428, 18.41749683, 17.41391359, 16.39664129, 15.36442489, 14.31577884, 13.24891953, 12.16166914, 11.05131391, 9.91438685, 8.746317181, 7.540827536},
                {12d, 48.03303066, 47.25472115, 46.47333128, 45.68878496, 44.90100259, 44.10990074, 43.31539195, 42.51738442, 41.71578165, 40.99118144, 40.10137896, 39.28835935, 38.4713042, 37.65008755, 36.82457601, 35.99462804, 35.16009328, 34.32081168, 33.47661258, 32.62731364, 31.77271964, 30.9126211, 30.04679274, 29.17499164, 28.29695518, 27.41239861, 26.52101221, 25.62245797, 24.71636568, 23.8023282, 22.87989588, 21.94856974, 21.00779315, 20.05694157, 19.09530975, 18.12209559, 17.13637934, 16.1370967, 15.12300303, 14.09262498, 13.04419354, 11.97554851, 10.88399799, 9.766102555, 8.617327439, 7.431444096},
                {12.5, 47.13478028, 46.37273218, 45.60763553, 44.83941494, 44.06799158, 43.29328281, 42.51520201, 41.73365823, 40.9485559, 40.23883825, 39.36726804, 38.57086488, 37.77046701, 36.96594965, 36.15718064, 35.34401978, 34.52631811, 33.70391705, 32.87664752, 32.04432886, 31.20676765, 30.36375634, 29.5150717, 28.66047303, 27.7997001, 26.93247073, 26.058478, 25.17738695, 24.28883069, 23.39240571, 22.48766638, 21.57411812, 20.65120922, 19.71832064, 18.77475329, 17.81971204, 16.85228511, 15.87141735, 14.87587475, 13.86419651, 12.83462849, 11.78502862, 10.71272727, 9.614313313, 8.485288809, 7.319475197},
                {13d, 46.21000062, 45.46469421, 44.71637197, 43.96495929, 43.21037809, 42.45254656, 41.69137893, 40.92678516, 40.1586706, 39.46427506, 38.6114756, 37.83217964, 37.04893101, 36.26160614, 35.47007416, 34.67419621, 33.87382477, 33.06880281, 32.25896285, 31.44412598, 30.62410062, 29.7986812, 28.9676466, 28.13075843, 27.28775888, 26.43836846, 25.58228312, 24.71917103, 23.84866871, 22.97037641, 22.08385261, 21.1886073, 20.28409381, 19.36969875, 18.44472939, 17.50839777, 16.55980032, 15.59789131, 14.62144769, 13.62902153, 12.61887408, 11.58888183, 10.53639818, 9.458041067, 8.349350497, 7.204199363},
                {13.5, 45.25139107, 44.52343879, 43.79250461, 43.05851469, 42.32139176, 41.58105487, 40.83741913, 40.09039541, 39.33989007, 38.66137714, 37.82803508, 37.06647214, 36.3010001, 35.53149665, 34.75783224, 33.97986944, 33.19746221, 32.41045509, 31.61868232, 30.82196674, 30.02011872, 29.21293472, 28.40019584, 27.58166603, 26.75709006, 25.92619116, 25.08866829, 24.24419285, 23.39240492, 22.53290862, 21.66526671, 20.78899388, 19.90354874, 19.00832372, 18.10263269, 17.18569514, 16.25661599, 15.31435927, 14.3577133, 13.38524349, 12.39522703, 11.38555969, 10.35361869, 9.296052138, 8.20843935, 7.08470656},
                {14d, 44.24941554, 43.53960246, 42.82684294, 42.11106396, 41.39218909, 40.67013827, 39.94482753, 39.21616871, 38.4840692, 37.82215738, 37.00915296, 36.26612525, 35.51923398, 34.76835816, 34.01336963, 33.25413243, 32.49050208, 31.72232477, 30.9494365, 30.171662, 29.38881363, 28.60069, 27.8070745, 27.00773357, 26.20241462, 25.39084377, 24.5727231, 23.74772741, 22.91550047, 22.07565048, 21.22774464, 20.37130259, 19.50578841, 18.63060066, 17.74506009, 16.84839396, 15.93971607, 15.01800068, 14.08204797, 13.13043732, 12.16146254, 11.17303958, 10.16257055, 9.126735086, 8.061153604, 6.959808091},
                {14.5, 43.19112723, 42.5004728, 41.8069094, 41.11036484, 40.41076361, 39.70802656, 39.00207071, 38.29280894, 37.58014969, 36.935772, 36.14424823, 35.42079745, 34.69353123, 33.96232995, 33.22706691, 32.48760772, 31.74380954, 30.99552032, 30.24257789, 29.484809, 28.72202808, 27.95403605, 27.18061871, 26.40154509, 25.61656544, 24.82540892, 24.02778089, 23.22335974, 22.41179316, 21.59269362, 20.76563306, 19.93013632, 19.08567325, 18.2316489, 17.36739127, 16.49213586, 15.60500582, 14.70498622, 13.79088977, 12.86131059, 11.91456007, 10.94857546, 9.960785172, 8.947902119, 7.905590142, 6.827890109},
                {15d, 42.05814223, 41.38799873, 40.71498634, 40.03903383, 39.36006661, 38.67800655, 37.99277172, 37.30427609, 36.61242925, 35.98682328, 35.21829631, 34.51580427, 33.80954828, 33.09941021, 32.38526495, 31.66697975, 30.94441355, 30.21741615, 29.4858274, 28.74947615, 28.00817912, 27.26173962, 26.50994607, 25.75257029, 24.98936554, 24.22006423, 23.44437526, 22.66198087, 21.8725329, 21.07564845, 20.27090447, 19.4578314, 18.63590529, 17.80453811, 16.96306563, 16.11073215, 15.24667088, 14.36987841, 13.47918089, 12.57318822, 11.6502306, 10.70826809, 9.744757264, 8.756446666, 7.739046615, 6.686661019},
                {15.5, 40.82288445, 40.17510336, 39.52449711, 38.87099545, 38.21452484, 37.55500826, 36.89236489, 36.22650992, 35.55735419, 34.95221445, 34.20876017, 33.52911877, 32.84576957, 32.15859606, 31.46747484, 30.77227498, 30.07285733, 29.36907374, 28.66076624, 27.94776597, 27.22989213, 26.50695067, 25.77873285, 25.04501354, 24.30554928, 23.56007603, 22.80830653, 22.0499272, 21.28459447, 20.51193041, 19.7315175, 18.94289226, 18.14553749, 17.3388727, 16.52224215, 15.69489973, 14.85598959, 14.00452093, 13.13933453, 12.25905749, 11.36204053, 10.44626855, 9.509228856, 8.547708829, 7.557469464, 6.532683402},
                {16d, 39.44094908, 38.81818577, 38.19264621, 37.56426127, 36.93295858, 36.29866234, 35.66129301, 35.02076711, 34.37699689, 33.79475358, 33.07934918, 32.42527177, 31.76754937, 31.10606729, 30.44070404, 29.77133073, 29.09781034, 28.41999704, 27.73773525, 27.05085871, 26.35918939, 25.6625362, 24.96069356, 24.25343975, 23.54053498, 22.82171918, 22.09670941, 21.36519675, 20.62684275, 19.88127509, 19.12808238, 18.36680796, 17.59694219, 16.81791301, 16.02907418, 15.22969033, 14.41891784, 13.59578, 12.75913396, 11.90762609, 11.03963004, 10.15315854, 9.245733217, 8.31418494, 7.354331388, 6.360422097},
                {16.5, 37.83346769, 37.23980531, 36.64342358, 36.04425467, 35.44222757, 34.83726787, 34.22929756, 33.6182347, 33.00399317, 32.44838323, 31.76560674, 31.14126562, 30.51335257, 29.88175502, 29.24635372, 28.60702211, 27.96362569, 27.31602128, 26.66405613, 26.00756699, 25.34637904, 24.68030463, 24.00914186, 23.33267299, 22.65066249, 21.96285492, 21.26897234, 20.56871127, 19.86173921, 19.14769035, 18.42616046, 17.6967008, 16.95881051, 16.21192736, 15.45541615, 14.68855398, 13.91051149, 13.12032836, 12.31688076, 11.49883748, 10.66459886, 9.812209961, 8.939232386, 8.042547556, 7.118039095, 6.16004598},
                {17d, 35.83796168, 35.28042482, 34.72023924, 34.15733871, 33.59165393, 33.02311225, 32.45163749, 31.87714964, 31.29956463, 30.777017, 30.13474436, 29.54731748, 28.95640936, 28.36191008, 27.76370312, 27.16166489, 26.55566397, 25.94556048, 25.33120517, 24.71243854, 24.08908976, 23.46097543, 22.82789825, 22.18964539, 21.54598663, 20.89667227, 20.24143056, 19.5799648, 18.91194987, 18.23702802, 17.55480393, 16.86483868, 16.16664233, 15.45966485, 14.7432847, 14.01679452, 13.27938262, 12.53010901, 11.76787353, 10.99137274, 10.19904014, 9.388960938, 8.558746335, 7.705340525, 6.824708989, 5.911301737},
                {17.5, 33.02001884, 32.51349643, 32.00442503, 31.49274071, 30.97837653, 30.46126234, 29.94132457, 29.41848594, 28.89266523, 28.41680635, 27.83173101, 27.29643236, 26.75778057, 26.21566939, 25.66998623, 25.12061162, 24.56741855, 24.01027177, 23.449027, 22.88353001, 22.3136156, 21.7391064, 21.15981158, 20.57552525, 19.98602469, 19.39106828, 18.79039307, 18.1837119, 17.57071006, 16.95104121, 16.3243226, 15.69012917, 15.0479864, 14.39736146, 13.73765219, 13.06817309, 12.38813746, 11.69663401, 10.99259599, 10.2747592, 9.541603953, 8.791272153, 8.021445049, 7.229155468, 6.410484491, 5.560038919},
                {17.7, 31.37014415, 30.89349014, 30.41434554, 29.93264775, 29.44833122, 28.96132727, 28.47156384, 27.97896526, 27.48345199, 27.03492886, 26.48334191, 25.97856377, 25.47050748, 24.95906896, 24.44413791, 23.92559728, 23.40332263, 22.87718143, 22.3470323, 21.81272409, 21.27409491, 20.73097093, 20.18316509, 19.63047557, 19.07268405, 18.50955363, 17.94082651, 17.36622112, 16.78542883, 16.19811001, 15.60388925, 15.00234961, 14.39302559, 13.77539446, 13.14886536, 12.51276563, 11.86632317, 11.20864352, 10.53867947, 9.855189814, 9.156682262, 8.441331913, 7.706861028, 6.95035433, 6.167960581, 5.354378385},
                {17.8, 30.30752202, 29.85010512, 29.39023524, 28.92785064, 28.46288668, 27.99527559, 27.52494632, 27.05182422, 26.57583082, 26.14491362, 25.61489528, 25.12977425, 24.64142337, 24.14973996, 23.65461519, 23.15593356, 22.65357229, 22.14740062, 21.63727901, 21.12305834, 20.6045788, 20.08166886, 19.55414388, 19.02180468, 18.48443575, 17.94180326, 17.39365269, 16.8397061, 16.27965878, 15.71317539, 15.13988527, 14.5593767, 13.97119001, 13.37480894, 12.76964995, 12.15504861, 11.53024224, 10.89434723, 10.24632894, 9.58496098, 8.908768702, 8.215948586, 7.50424931, 6.77078902, 6.011760067, 5.221920183},
                {17.9, 28.96541577, 28.5322956, 28.09676996, 27.65877819, 27.21825677, 26.77513914, 26.32935548, 25.88083243, 25.4294929, 25.02081223, 24.51803534, 24.05774151, 23.59427884, 23.12754639, 22.65743722, 22.18383779, 21.70662739, 21.2256775, 20.74085094, 20.25200108, 19.75897081, 19.26159147, 18.75968151, 18.25304504, 17.74147012, 17.22472678, 16.7025647, 16.17471045, 15.6408643, 15.10069635, 14.55384191, 13.99989588, 13.43840592, 12.86886397, 12.29069571, 11.70324713, 11.10576745, 10.49738673, 9.877086234, 9.243658275, 8.595650493, 7.93128637, 7.248347947, 6.543995583, 5.814476687, 5.054623666}
            };

            bool bAdded = false;

            #endregion

            #region EDILocator
            // The first EDILocator cell chooses the output slot. Values other than 32, 46 and 47
            // keep slot 44.
            ediStream = 44;
            switch (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]))
            {
                case 32: //TNVF
                    {
                        ediStream = 44;
                        break;
                    }
                case 46: //TNVL
                    {
                        ediStream = 50;
                        break;
                    }
                case 47: //REGF
                    {
                        ediStream = 53;
                        break;
                    }
            }
            #endregion

            // Input slot 43 first clears the output slot and skips the minimum-flow check below.
            if (streamInEDI == 43)
            {
                StreamsHelper.ZeroStream(ediStream);
            }
            StreamsHelper.CopyStream(streamInEDI, ediStream, false);
            // Any other input with flow at or below 3.15E-05, in internal flow units, stops with
            // error 53 before the flag is set.
            if (streamInEDI != 43 && StreamsHelper.GetStreamFlow(streamInEDI) <= 3.15e-05)
            {
                ErrorHelper.SetError(53);
                return 0;
            }

            try
            {
                Globals.IsEDICalculated = true;

                #region Feed Water Analysis

                DataTable ionTable = StreamsHelper.GetStreamCompositionForOutput(streamInEDI);
                double[] inStreamIon = StreamsHelper.GetStreamComposition(streamInEDI);
                wtSolute = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(inStreamIon));
                density = Chemistry.DensityFromMolal(wtSolute, StreamsHelper.GetStreamTemperature(streamInEDI));
                // Density is divided by 1000 and by the same water fraction as in
                // GetCalculatedFlow. Below it turns totSpecies amounts into ppm as CaCO3 with ×
                // 1000 × 50.0435.
                density = density / 1000 * (1 - 0.00999999977648258 * wtSolute);
                double[] totSpecies = StreamsHelper.GetTotalSpecies(inStreamIon);
                alkalinity = StreamsHelper.GetStreamAlkalinity(streamInEDI);
                temperature = UnitHelper.ToExtTemp(StreamsHelper.GetStreamTemperature(streamInEDI), 2);
                // Silica is IonID 18's mg/l scaled by 1000. It is checked against 1000 here and
                // against the rating limits later.
                feedSilica = Convert.ToDouble(ionTable.Select("IonID = 18")[0]["mg/l"]) * 1000;

                if (feedSilica > 1000)
                {
                    ErrorHelper.SetError(44);
                    _return = 2;
                }
                else
                {
                    ErrorHelper.ClearErrors(44);
                }

                // Each failing check sets its error and marks the result 2 but does not stop the
                // method, so every failing check is reported. A passing check clears its error.
                if (temperature < 10)
                {
                    ErrorHelper.SetError(120);
                    _return = 2;
                }
                else if (temperature > 38)
                {
                    ErrorHelper.SetError(121);
                    _return = 2;
                }
                else
                {
                    ErrorHelper.ClearErrors(120);
                    ErrorHelper.ClearErrors(121);
                }

                co2 = Convert.ToDouble(ionTable.Select("IonID = 21")[0]["mg/l"]);
                // Converts CO2 to ppm as CaCO3 with 50.0435 / 44.01. For example, 5 mg/l gives ≈
                // 5.69.
                co2AsCaCO3 = Convert.ToDouble(ionTable.Select("IonID = 21")[0]["mg/l"]) * 50.0435 / 44.01;

                // IonIDs 10 and 23 are skipped. IDs below 10 add to cation load, taken from
                // totSpecies for ID 5 and from the ppm-as-CaCO3 column for the others, while IDs 1
                // and 2 also give calcium and magnesium hardness.
                foreach (DataRow drIon in ionTable.Rows)
                {
                    int ionID = Convert.ToInt32(drIon["IonID"]);
                    if (ionID != 10 && ionID != 23)
                    {
                        if (ionID < 10)
                        {
                            if (ionID == 5)
                            {
                                cationLoad += totSpecies[ionID - 1] * density * 1000 * 50.0435;
                            }
                            else
                            {
                                cationLoad += Convert.ToDouble(drIon["ppm as CaCO3"]);
                            }
                            if (ionID == 1)
                            {
                                caHardness = Convert.ToDouble(drIon["ppm as CaCO3"]);
                            }
                            else if (ionID == 2)
                            {
                                mgHardness = Convert.ToDouble(drIon["ppm as CaCO3"]);
                            }
                        }
                        else if (ionID > 17 && ionID < 20)
                        {
                            // IDs 18 and 19 add their species as CaCO3. IDs 11 to 17 are also
                            // weighted by the absolute ion charge. ID 20 counts 1.1 times, and the
                            // remaining IDs, including 21, add their column value.
                            anionLoad += totSpecies[ionID - 2] * density * 1000 * 50.0435;
                        }
                        else if (ionID < 18)
                        {
                            anionLoad += totSpecies[ionID - 2] * density * 1000 * 50.0435 * Math.Abs(IonHelper.GetIonCharge(ionID));
                        }
                        else if (ionID == 20)
                        {
                            anionLoad += 1.1 * Convert.ToDouble(drIon["ppm as CaCO3"]);
                        }
                        else
                        {
                            anionLoad += Convert.ToDouble(drIon["ppm as CaCO3"]);
                        }
                    }
                }
                anionLoad += 1.1 * co2AsCaCO3;

                // Calcium and magnesium hardness are each capped at 10 before being summed. For
                // example, 0.4 + 0.3 = 0.7 passes the limit of 1.
                hardness = (Math.Min(caHardness, 10) + Math.Min(mgHardness, 10)) / 1;
                if (hardness > 1)
                {
                    ErrorHelper.SetError(43);
                    _return = 2;
                }
                else
                {
                    ErrorHelper.ClearErrors(43);
                }

                double[] pairs = new double[MasterData.maxIonPair];
                // The pair arrays must be built before conductivity is computed at 25 °C. A NaN
                // result is treated as 0, which passes the limit of 62.
                Chemistry.FromMolalToPairs(inStreamIon);
                Chemistry.MakePairs(ref pairs);
                conductivity = (float)Chemistry.CalculateConductivityFromPairs(inStreamIon, pairs, 25f, (double)StreamsHelper.GetStreampH(streamInEDI), true);
                if (double.IsNaN(conductivity))
                {
                    conductivity = 0;
                }
                if (conductivity > 62)
                {
                    ErrorHelper.SetError(115);
                    _return = 2;
                }
                else
                {
                    ErrorHelper.ClearErrors(115);
                }

                chargeBalance = StreamsHelper.CalculateStreamChargeBalance(streamInEDI);
                // Any charge imbalance above 1E-09 in magnitude is flagged.
                if (Math.Abs(chargeBalance) > 1e-09)
                {
                    ErrorHelper.SetError(114);
                    _return = 2;
                }
                else
                {
                    ErrorHelper.ClearErrors(114);
                }

                #endregion

                #region Set Default Data

                if (EDI.Rows.Count == 0)
                {
                    try
                    {
                        DataTable dtDefaultEDI = new DataTable();
                        DAL dalGetDefaultEDIData = new DAL();
                        dtDefaultEDI = dalGetDefaultEDIData.GetEDIData();
                        EDI = dtDefaultEDI.Copy();
                        // Defaults are module type 16, product flow equal to the inlet flow,
                        // selected rating 5 and user setting 300. As elsewhere, the passed table
                        // is rebound only locally, so the caller's table stays empty.
                        EDI.Rows[0]["Value"] = 16;
                        EDI.Rows[1]["Value"] = StreamsHelper.GetStreamFlow(streamInEDI);
                        EDI.Rows[3]["Value"] = 5;
                        EDI.Rows[5]["Value"] = 300;
                        bAdded = true;
                    }
                    catch (Exception)
                    {
                    }
                }

                #endregion

                if (EDI.Rows.Count > 0)
                {
                    #region Check Limits

                    moduleType = Convert.ToDouble(EDI.Rows[0]["Value"]);
                    productFlow = UnitHelper.ToExtFlow(Convert.ToDouble(EDI.Rows[1]["Value"]), 5);
                    moduleFlow = UnitHelper.ToExtFlow(Convert.ToDouble(EDI.Rows[2]["Value"]), 5);
                    selectedRating = Convert.ToDouble(EDI.Rows[3]["Value"]);
                    powerSupplyEffi = Convert.ToDouble(EDI.Rows[4]["Value"]);
                    userSetting = Convert.ToDouble(EDI.Rows[5]["Value"]);

                    // Flow factor is 1 at a module flow of 15, by either formula. A module flow of
                    // 7.5 gives 2 × 0.95 + 0.05 = 1.95, and a module flow of 20 gives (55 − 40) /
                    // 25 = 0.6.
                    if (15 / moduleFlow >= 1)
                    {
                        flowFactor = Math.Round(15 / moduleFlow * 0.95 + 0.05, 2);
                    }
                    else
                    {
                        flowFactor = Math.Round((55 - 2 * moduleFlow) / 25, 2);
                    }

                    if (alkalinity > flowFactor * 20)
                    {
                        ErrorHelper.SetError(113);
                        _return = 2;
                    }
                    else
                    {
                        ErrorHelper.ClearErrors(113);
                    }

                    // Both temperature terms equal 1.0 at 25 °C, so the maximum load there is 25 ×
                    // flow factor. At 15 °C the term is 1.32, giving 18.9 for a factor of 1. The
                    // anion limit is rounded to one decimal, the cation limit to a whole number.
                    if (temperature <= 25)
                    {
                        maxAnionLoad = Math.Round(flowFactor * 25 / (-0.032 * temperature + 1.8), 1);
                        maxCationLoad = Math.Round(flowFactor * 25 / (-0.032 * temperature + 1.8), 0);
                    }
                    else
                    {
                        maxAnionLoad = Math.Round(flowFactor * 25 / (-0.0124 * temperature + 1.31), 1);
                        maxCationLoad = Math.Round(flowFactor * 25 / (-0.0124 * temperature + 1.31), 0);
                    }

                    if (anionLoad > maxAnionLoad)
                    {
                        ErrorHelper.SetError(111);
                        _return = 2;
                    }
                    else
                    {
                        ErrorHelper.ClearErrors(111);
                    }

                    if (cationLoad > maxCationLoad)
                    {
                        ErrorHelper.SetError(112);
                        _return = 2;
                    }
                    else
                    {
                        ErrorHelper.ClearErrors(112);
                    }

                    // The load factor scales the larger load back to 25 °C and per unit flow
                    // factor. For example, anion 18 at 15 °C with factor 1 gives 18 × 1.32 = 23.8.
                    if (temperature <= 25)
                    {
                        loadFactor = Math.Round(Math.Max(anionLoad, cationLoad) * (-0.032 * temperature + 1.8) / flowFactor, 1);
                    }
                    else
                    {
                        loadFactor = Math.Round(Math.Max(anionLoad, cationLoad) * (-0.0124 * temperature + 1.31) / flowFactor, 1);
                    }

                    #endregion

                    #region Ratings

                    // Load factors above 20 halve the high and middle silica limits and lower the
                    // low one.
                    if (loadFactor > 20)
                    {
                        silicaLimitHigh = 250;
                        silicaLimitMid = 125;
                        silicaLimitLow = 62.5;
                    }
                    else
                    {
                        silicaLimitHigh = 500;
                        silicaLimitMid = 250;
                        silicaLimitLow = 150;
                    }

                    // Module types 10 and up score 5 and use table key 17. Lower types score 0,
                    // which later rules out a rating match.
                    if (moduleType >= 10)
                    {
                        moduleRating = 5;
                        tableModule = 17;
                    }
                    else
                    {
                        moduleRating = 0;
                        tableModule = moduleType;
                    }

                    if (co2 <= 5)
                    {
                        co2Rating = 5;
                    }
                    else if (co2 <= 7.5)
                    {
                        co2Rating = 10;
                    }
                    else
                    {
                        co2Rating = 0;
                    }

                    if (temperature < 10)
                    {
                        tempRating = 0;
                    }
                    else
                    {
                        tempRating = 5;
                    }

                    // With factor 1 and limits 150/250/500: up to 150 scores 5, up to 250 scores
                    // 10, above 500 scores 0, and the rest scores 20.
                    if (feedSilica <= flowFactor * silicaLimitLow)
                    {
                        silicaRating = 5;
                    }
                    else if (feedSilica <= flowFactor * silicaLimitMid)
                    {
                        silicaRating = 10;
                    }
                    else if (feedSilica > Math.Min(500, flowFactor * silicaLimitHigh))
                    {
                        silicaRating = 0;
                    }
                    else
                    {
                        silicaRating = 20;
                    }

                    // maxSilicaLimit is 250 exactly when loadFactor exceeds 20. So a load factor
                    // above 20 scores 10 up to 25 and 0 beyond, while one of 20 or less scores 5
                    // up to 15 and 10 above.
                    double maxSilicaLimit = Math.Max(Math.Max(silicaLimitLow, silicaLimitMid), silicaLimitHigh);
                    if (loadFactor <= 20 && maxSilicaLimit < 500)
                    {
                        loadRating = 5;
                    }
                    else if (loadFactor <= 25 && maxSilicaLimit < 500)
                    {
                        loadRating = 10;
                    }
                    else if (loadFactor <= 15)
                    {
                        loadRating = 5;
                    }
                    else if (loadFactor <= 20)
                    {
                        loadRating = 10;
                    }
                    else
                    {
                        loadRating = 0;
                    }

                    // Scans up from the bottom row for the last key not above tableModule × 1.053.
                    // Key 17 gives 17.901 and so matches the 17.9 row; key 5 gives 5.265 and
                    // matches the row keyed 5.
                    for (int row = 37; row >= 0; row--)
                    {
                        if (currentTable[row, 0] <= tableModule * 1.053)
                        {
                            tableRow = row;
                            break;
                        }
                    }
                    // Takes the rightmost column, 46 down to 10, whose value is still at least the
                    // load factor. On the 17.9 row a load of 15 stops at 15.10 in column 30, where
                    // row 0 gives 2.423. If no column qualifies, column 0 of row 0 gives a base
                    // current of 0.
                    for (int column = 46; column >= 10; column--)
                    {
                        if (currentTable[tableRow, column] >= loadFactor)
                        {
                            tableColumn = column;
                            break;
                        }
                    }
                    baseCurrent = currentTable[0, tableColumn];

                    #endregion

                    #region Store Inputs

                    // Inputs go back in internal units. Rows 6 to 14 record the feed analysis even
                    // when a check failed.
                    EDI.Rows[0]["Value"] = moduleType;
                    EDI.Rows[1]["Value"] = UnitHelper.ToIntFlow(productFlow, 5);
                    EDI.Rows[2]["Value"] = UnitHelper.ToIntFlow(moduleFlow, 5);
                    EDI.Rows[3]["Value"] = selectedRating;
                    EDI.Rows[4]["Value"] = powerSupplyEffi;
                    EDI.Rows[5]["Value"] = userSetting;
                    EDI.Rows[6]["Value"] = StreamsHelper.GetStreamTemperature(streamInEDI);
                    EDI.Rows[7]["Value"] = anionLoad;
                    EDI.Rows[8]["Value"] = cationLoad;
                    EDI.Rows[9]["Value"] = co2;
                    EDI.Rows[10]["Value"] = alkalinity;
                    EDI.Rows[11]["Value"] = hardness;
                    EDI.Rows[12]["Value"] = feedSilica;
                    EDI.Rows[13]["Value"] = conductivity;
                    EDI.Rows[14]["Value"] = chargeBalance;
                    EDI.Rows[15]["Value"] = UnitHelper.ToIntFlow(productFlow, 5);

                    #endregion

                    if (_return == 0)
                    {
                        #region Results

                        EDI.Rows[16]["Value"] = moduleType;
                        // A match needs every rating positive and the selected rating at least as
                        // high as each. The defaults (selected 5, module type 16) match when CO2,
                        // temperature, silica and load all score 5.
                        if (selectedRating > 0 && silicaRating > 0 && moduleRating > 0 && co2Rating > 0 && loadRating > 0 && tempRating > 0)
                        {
                            if (selectedRating >= silicaRating && selectedRating >= moduleRating && selectedRating >= co2Rating && selectedRating >= loadRating && selectedRating >= tempRating)
                            {
                                ratingMatch = 1;
                            }
                            else
                            {
                                ratingMatch = 0;
                            }
                        }
                        else
                        {
                            ratingMatch = 0;
                        }

                        // Only a feed with silica applies the rating check. A mismatch sets error
                        // 133 and result 2, yet the remaining rows are still computed.
                        if (feedSilica > 0)
                        {
                            if (ratingMatch == 1)
                            {
                                EDI.Rows[17]["Value"] = selectedRating;
                                ErrorHelper.ClearErrors(133);
                            }
                            else
                            {
                                EDI.Rows[17]["Value"] = 0;
                                ErrorHelper.SetError(133);
                                _return = 2;
                            }
                        }

                        // moduleType indexes the module table directly. A type outside 1 to 18
                        // throws, and the catch clears IsEDICalculated.
                        EDI.Rows[19]["Value"] = moduleTable[Convert.ToInt32(moduleType) - 1, 0];
                        EDI.Rows[20]["Value"] = moduleTable[Convert.ToInt32(moduleType) - 1, 1];

                        // Product recovery falls with hardness: above 0.5 it is 87 %, above 0.1 it
                        // is 90 %, otherwise 95 %.
                        if (hardness > 0.5)
                        {
                            EDI.Rows[21]["Value"] = 87;
                        }
                        else if (hardness > 0.1)
                        {
                            EDI.Rows[21]["Value"] = 90;
                        }
                        else
                        {
                            EDI.Rows[21]["Value"] = 95;
                        }

                        if (streamInEDI != 43)
                        {
                            // For a normal inlet the product follows from the stream flow: 100 gpm
                            // at 95 % gives 95 gpm, and this replaces rows 1 and 15.
                            EDI.Rows[30]["Value"] = StreamsHelper.GetStreamFlow(streamInEDI);
                            feedFlowGpm = UnitHelper.ToExtFlow(Convert.ToDouble(EDI.Rows[30]["Value"]), 5);
                            productFlow = feedFlowGpm * (Convert.ToDouble(EDI.Rows[21]["Value"]) / 100);
                            EDI.Rows[1]["Value"] = UnitHelper.ToIntFlow(productFlow, 5);
                            EDI.Rows[15]["Value"] = UnitHelper.ToIntFlow(productFlow, 5);
                        }
                        else
                        {
                            // For inlet 43 the terms cancel to product / recovery. For example,
                            // 100 gpm at 95 % gives a feed of ≈ 105.3 gpm.
                            EDI.Rows[30]["Value"] = UnitHelper.ToIntFlow(productFlow + (productFlow / (Convert.ToDouble(EDI.Rows[21]["Value"]) / 100) - (productFlow + 0.35 * Math.Round(productFlow / moduleFlow, 0))) + 0.35 * Math.Round(productFlow / moduleFlow, 0), 5);
                        }

                        // Module count is the product flow over module flow, rounded up: 100 / 15
                        // gives 7.
                        EDI.Rows[22]["Value"] = Math.Ceiling(productFlow / moduleFlow);

                        if (loadFactor > 20 && silicaRating > 0 && moduleRating > 0 && co2Rating > 0 && loadRating > 0 && tempRating > 0)
                        {
                            currentOffset = 0.5;
                        }
                        else
                        {
                            currentOffset = 0;
                        }

                        if (selectedRating > 0 && silicaRating > 0 && moduleRating > 0 && co2Rating > 0 && loadRating > 0 && tempRating > 0)
                        {
                            // The highest rating, including the selected one, sets the silica
                            // current divisor: 5 uses 150 × 1.9, 10 uses 250, 20 uses 500. For
                            // example, 7 modules, silica 100 and rating 5 give ≈ 8.87. Any other
                            // maximum leaves silicaCurrent at 0.
                            double maxRating = Math.Max(Math.Max(Math.Max(Math.Max(Math.Max(moduleRating, silicaRating), co2Rating), loadRating), tempRating), selectedRating);
                            if (maxRating == 5)
                            {
                                silicaCurrent = Convert.ToDouble(EDI.Rows[22]["Value"]) * feedSilica / 150 * 1.9;
                            }
                            else if (maxRating == 10)
                            {
                                silicaCurrent = Convert.ToDouble(EDI.Rows[22]["Value"]) * feedSilica / 250 * 1;
                            }
                            else if (maxRating == 20)
                            {
                                silicaCurrent = Convert.ToDouble(EDI.Rows[22]["Value"]) * feedSilica / 500 * 1;
                            }
                        }
                        else
                        {
                            silicaCurrent = 0;
                        }

                        // Total current is silica current plus 1.1 times the base current per
                        // module, minus 0.5 per module when the offset applies. For example, 7 ×
                        // 2.423 × 1.1 ≈ 18.7.
                        EDI.Rows[23]["Value"] = silicaCurrent + Convert.ToDouble(EDI.Rows[22]["Value"]) * baseCurrent * 1.1 - Convert.ToDouble(EDI.Rows[22]["Value"]) * currentOffset;

                        // Compares current, through the Faraday constant 96485, with the ionic
                        // equivalents flowing in. Load/50000 gives equivalents per litre, and ×
                        // 3.785 / 60 turns gpm into litres per second. For example, current 20,
                        // load 30 and 100 gpm give ≈ 1.97.
                        currentRatio = Convert.ToDouble(EDI.Rows[23]["Value"]) * 36 / 96485 / (Math.Max(anionLoad, cationLoad) / 50000 * productFlow * 3.785 / 60);
                        if (currentRatio > 0)
                        {
                            if (temperature >= 23)
                            {
                                // At 23 °C and above, removal is 0.0659 ln(ratio) + 0.8817, so a
                                // ratio of 1 gives 0.882. Below 23 °C it is scaled by 0.044 ln T +
                                // 0.862, which is 0.981 at 15 °C. Removal is capped at 98.5 %, and
                                // product silica is the feed minus the removed part.
                                silicaRemoval = 0.0659 * Math.Log(currentRatio) + 0.8817;
                            }
                            else
                            {
                                silicaRemoval = (0.0659 * Math.Log(currentRatio) + 0.8817) * (0.044 * Math.Log(temperature) + 0.862);
                            }
                            silicaRemoval = Math.Min(0.985, silicaRemoval);
                            EDI.Rows[18]["Value"] = feedSilica - feedSilica * silicaRemoval;
                        }
                        else
                        {
                            EDI.Rows[18]["Value"] = 0;
                        }

                        // Per-module current times a temperature polynomial, /5.2/10×32. At 25 °C
                        // the polynomial is 57.8, so 2.86 A per module gives ≈ 102. Rows 25–27
                        // then give power as current × row 24 / 1000, the same divided by supply
                        // efficiency, and energy per product flow.
                        EDI.Rows[24]["Value"] = Convert.ToDouble(EDI.Rows[23]["Value"]) / Convert.ToDouble(EDI.Rows[22]["Value"]) * (0.0149 * Math.Pow(temperature, 2) - 1.7395 * temperature + 92) / 5.2 / 10 * 32;
                        EDI.Rows[25]["Value"] = Convert.ToDouble(EDI.Rows[23]["Value"]) * Convert.ToDouble(EDI.Rows[24]["Value"]) / 1000;
                        EDI.Rows[26]["Value"] = Convert.ToDouble(EDI.Rows[25]["Value"]) / (powerSupplyEffi / 100);
                        EDI.Rows[27]["Value"] = Convert.ToDouble(EDI.Rows[25]["Value"]) * 1000 / (60 * productFlow) / (powerSupplyEffi / 100);
                        EDI.Rows[28]["Value"] = UnitHelper.ToIntPres(70, 1);
                        // Row 28 is fixed at 70 in unit code 1. Row 29 subtracts a temperature
                        // polynomial scaled by module flow / 15: at 25 °C and 15 per module that
                        // is 70 − 29.0 = 41.0.
                        EDI.Rows[29]["Value"] = UnitHelper.ToIntPres(70 - (0.0079 * Math.Pow(temperature, 2) - 0.718 * temperature + 42) * moduleFlow / 15, 1);
                        // Row 32 allows 0.35 per module. Row 31 is the feed minus product minus
                        // that amount.
                        EDI.Rows[32]["Value"] = UnitHelper.ToIntFlow(0.35 * Convert.ToDouble(EDI.Rows[22]["Value"]), 5);
                        EDI.Rows[31]["Value"] = UnitHelper.ToIntFlow(productFlow / (Convert.ToDouble(EDI.Rows[21]["Value"]) / 100) - (productFlow + 0.35 * Convert.ToDouble(EDI.Rows[22]["Value"])), 5);

                        StreamsHelper.SetStreamPressure(ediStream, Convert.ToSingle(EDI.Rows[29]["Value"]));
                        StreamsHelper.SetStreamFlow(ediStream, Convert.ToSingle(EDI.Rows[15]["Value"]));
                        Globals.IsEDICalculated = true;

                        #endregion
                    }
                    else
                    {
                        // When any check flagged, every result row from 16 to 32 is zeroed so that
                        // no earlier result is shown.
                        for (int i = 16; i <= 32; i++)
                        {
                            EDI.Rows[i]["Value"] = 0;
                        }
                        _return = 2;
                    }
                }

                if (EDI.Rows.Count > 0)
                {
                    //Commit to Database
                    if (bAdded)
                    {
                        // The default table replaces WinflowsData.EDI with UnitID 0, 1, 2, 3 and 5
                        // rows copied unconverted; other UnitIDs are not copied. This block has no
                        // try of its own, so a failure reaches the outer catch.
                        DataTable dtUnit = EDI.Copy();
                        WinflowsData.EDI.Rows.Clear();
                        foreach (DataRow drUnit in dtUnit.Rows)
                        {
                            double unitID = Convert.ToDouble(drUnit["UnitID"]);
                            if (unitID == 0 || unitID == 1 || unitID == 2 || unitID == 3 || unitID == 5)
                            {
                                WinflowsData.EDI.Rows.Add(drUnit["EDIID"], drUnit["UnitID"], drUnit["ParamType"], drUnit["ParamID"], drUnit["Parameter"], drUnit["Unit"], drUnit["Value"]);
                            }
                        }
                    }
                }
            }
            catch
            {
                Globals.IsEDICalculated = false;
            }
            return _return;
        }
        #endregion

        /// <summary>
        /// Reynolds number d × mass flow / (area × viscosity). For example, 0.001 × 0.5 / (0.0001 ×
        /// 0.001) = 5000.
        /// </summary>
        public static double CalcReynold(double hydDia, double massFlow, double hashA, double viscosity)
        {
            return hydDia * massFlow / (hashA * viscosity);
        }

        /// <summary>
        /// With Globals.isDAPC set, acp is a percentage rise per unit of age: age 3 with acp 7
        /// gives 1.21. Otherwise acp itself is returned as the factor, and age is ignored.
        /// </summary>
        public static double BValueAgeCorrection(double age, double acp)
        {
            if (Globals.isDAPC)
            {
                return 1 + age * acp / 100;
            }
            else
            {
                return acp;
            }
        }

        /// <summary>
        /// Same exponential law as the A value, with 0.00335401643468053 = 1/298.15, so the factor
        /// is 1 at 25 °C. The coefficient comes from MasterData by element type and ion pair.
        /// </summary>
        public static double BValueTemperature(float temperature, int elementType, int ionPair)
        {
            double XTE = 0;
            XTE = MasterData.BValue_TCFB_U[elementType, ionPair];
            return Math.Exp(XTE * (0.00335401643468053 - 1 / (temperature + 273.15)));
        }

        /// <summary>
        /// Power law in ionic strength relative to the element's standard, plus a term inversely
        /// proportional to strength. The four coefficients are read from MasterData by element type
        /// and ion pair.
        /// </summary>
        public static double BValueISCorrection(double bValue, double ionicStrength, double standardIS, int elementID, int elementType, int ionPair)
        {
            double XRatio = MasterData.BValue_BRatio[elementType, ionPair];
            double XCoef = MasterData.BValue_B_IS_Expo[elementType, ionPair];
            double XLowConst = MasterData.BValue_Low_IS_Const[elementType, ionPair];
            double XBreak = MasterData.BValue_IS_Break[elementType, ionPair];
            double ionicStrengthCalc = ionicStrength;
            //Check if IS is less than IS break
            if (ionicStrength < XBreak)
            {
                ionicStrengthCalc = XBreak;
            }

            double result = 0;
            //Calcs for all Elements 
            result = XRatio * bValue * Math.Pow(ionicStrengthCalc / standardIS, XCoef);
            result += XLowConst / ionicStrength;

            return result;
        }

        public static float BValuePH(int membType, float ionicStrength, double[] ions, float temperature)
        {
            float result = 0;
            // These membrane types get no pH correction. The other types compute pH from the ion
            // array, using Globals.Temperature.
            if (membType == 2 ||
                membType == 3 ||
                membType == 8 ||
                membType == 9 ||
                membType == 10
                )
            {
                return 1.0f;
            }
            // Activity coefficients must be refreshed for this ion array before
            // PrincipalSpecies[0,5] is used. pH is −log10(H) − log10(γ), from slot 0.
            Utility.Utilities.CalculateActCoefAndKii(Chemistry.IonicStrengthMolal(ions), Globals.Temperature, true);
            result = (float)(-Math.Log10(ions[0]) - Math.Log10(MasterData.PrincipalSpecies[0, 5]));

            // A pH of 0 or less gives 5.1, and 6.7 or more gives 1. In between the factor falls
            // linearly, 5.1 − 0.612 × pH, meeting 1.0 at 6.7. For example, pH 5 gives 2.04.
            if (result <= 0f)
            {
                result = 5.1f;
            }
            else if (result >= 6.7f)
            {
                result = 1;
            }
            else
            {
                result = 5.1f - 0.612f * result;
            }
            return result;
        }

        /// <summary>
        /// Guessing permeate concentration of an element.
        /// </summary>
        /// <param name="ionicStrength"></param>
        /// <param name="feedIons"></param>
        /// <param name="ph"></param>
        /// <param name="recovery"></param>
        /// <param name="permFlow"></param>
        /// <param name="bValue"></param>
        /// <param name="elementType"></param>
        /// <param name="elementNumber"></param>
        /// <returns></returns>
        public static double[] GuessPermeateLastStage(float ionicStrength, double[] feedIons, float ph, float recovery, float permFlow, float stageArea, float passArea, float bValue, int elementType, int elementNumber, float age, float bValueACP, ref float stagePermFlow)
        {
            float petroIRatio = 0;
            double[] TestPaircp = new double[(int)ArrayCalculation.MAX_PAIRS];
            double[] TestPair = new double[(int)ArrayCalculation.MAX_PAIRS];
            // TestPair, read below as the feed value of each pair, is handed to
            // OsmoticPressureFromPairs with the feed ions at Globals.Temperature and the given pH.
            Chemistry.OsmoticPressureFromPairs(feedIons, TestPair, (double)Globals.Temperature, (double)ph, false);

            // The stage's share of permeate follows its share of area. For example, 100 over a 600
            // of 1000 area gives 60, and this is also returned through the ref argument.
            stagePermFlow = permFlow * stageArea / passArea;
            // Concentrate-side strength is estimated as 0.75 × feed strength / (1 −
            // recovery%/100). For example, 0.7 at 45 % gives 0.525 / 0.55 ≈ 0.955.
            petroIRatio = ionicStrength * 0.75f / (1 - recovery * 0.01f);

            //for each pair
            for (int i = 0; i < ArrayCalculation.MAX_PAIRS; i++)
            {
                double bvalTDS = 0;
                double result;

                double bvaltemp;
                
                bvalTDS = BValueISCorrection(bValue, petroIRatio, ArrayCalculation.elementInfo[elementNumber].StandardIS, elementNumber, elementType, i);

                bvaltemp = BValueTemperature(Globals.Temperature, elementType, i);
                // The corrected B value is the ionic-strength value times the temperature and age
                // factors.
                result = (double)bvaltemp * BValueAgeCorrection(age, bValueACP) * 1d;

                bvalTDS = result * bvalTDS;

                // Permeate estimate = 0.75 × feed pair / ((1 − r) × (1 + flux/(area × B))). For
                // example, feed 0.5, r 0.45, permeate 60 over 600 with B 0.002 give 1 + 50, so
                // 0.375 / 28.05 ≈ 0.0134.
                TestPaircp[i] = 0.75 * TestPair[i] / ((1 - recovery * 0.01f) * (1 + stagePermFlow / (stageArea * bvalTDS)));
            }
            return TestPaircp;
        }


    }
}
