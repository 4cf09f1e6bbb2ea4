/*
 * Runs the flow and water-chemistry calculation for four RO flowsheet layouts: one stage, two
 * stages, two passes, and three passes whose last recycle returns either to the feed or to the
 * second pass. Each Calculate driver first solves a linear mass balance: a Calculate*Flows method
 * builds a matrix, and LUDecomposition with LUBackSubstitute solves it. The driver copies those
 * flows into WinflowsData.streams and treats the feed in ProcessStreamsTillROFeed. It then repeats
 * ArrayCalculation.CalcArray inside Wegstein loops until each recycle stream agrees with the
 * stream it is taken from, and finally doses, strips, mixes and runs EDI on the product side.
 * Stream numbers, FlowsheetData flags, Globals and the WinflowsData tables are shared state read
 * and written throughout, so the order of calls matters. Cartridge filter sizing and pump checks
 * publish their results through static fields and table cells.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;

namespace AppUI.Data
{
    /// <summary>
    /// All state lives in the static fields below and in WinflowsData, FlowsheetData and Globals.
    /// The drivers pass results to each other through those shared tables and flags rather than
    /// through return values.
    /// </summary>
    public class Calculation
    {
        /// <summary>
        /// Upper bound on the system size LUDecomposition accepts. Its scale buffer has this many
        /// slots, so size must not exceed 50; the largest caller here, the three pass balance, uses
        /// 43.
        /// </summary>
        private const int MAXVALUES = 50;
        /// <summary>
        /// Pivot value written in place of an exact zero on the diagonal, so the division by the
        /// pivot that follows cannot divide by zero.
        /// </summary>
        private const double TINY = 1e-20;

        /// <summary>
        /// Cartridge filter table. Each CFCalculation call reloads it from the database and keys it
        /// on CF_ID, so anything reading it sees the most recent load.
        /// </summary>
        public static DataTable filters;

        /// <summary>
        /// Composition of the stream selected by Globals.streamID. CFCalculation fetches it at its
        /// start and uses it only for the viscosity estimate.
        /// </summary>
        public static double[] dtComposition = null;

        /// <summary>
        /// CFFlow, CFNumFilter, CFDP and CFActualFlow are display strings filled by CFCalculation.
        /// CFFlow is refreshed only when Globals.CFflowRates is set; the others are written on
        /// every call.
        /// </summary>
        public static string CFFlow = string.Empty;
        public static string CFNumFilter = string.Empty;
        public static string CFDP = string.Empty;
        /// <summary>
        /// Design flow per TIE in UnitHelper.FlowUnit. GetCFData sets it from CFFPT_GPM, and
        /// CFCalculation overwrites it only when it sized with the catalogue DesignFlowPerTIE.
        /// </summary>
        public static string CFFPT = string.Empty;
        /// <summary>
        /// Flow per TIE text read from the first CF row, or "4" when that cell is null.
        /// CFCalculation parses it with Convert.ToSingle when called with blnflowPerTIE true, so by
        /// then it must hold a number.
        /// </summary>
        public static string CFFPT_GPM = string.Empty;
        /// <summary>
        /// Per-TIE flow actually reached once the cartridge count is rounded up, in
        /// UnitHelper.FlowUnit.
        /// </summary>
        public static string CFActualFlow = string.Empty;
        /// <summary>
        /// filterDetail and dpDetail joined by a newline, for a combined display.
        /// </summary>
        public static string CFOutput = string.Empty;
        /// <summary>
        /// Sentence with the rounded cartridge count, filter name and flow per TIE; GetCFData
        /// copies it into column 1 of the first CF row.
        /// </summary>
        public static string filterDetail = string.Empty;
        /// <summary>
        /// Sentence with the pressure drop for new filters; GetCFData copies it into column 2 of
        /// the first CF row.
        /// </summary>
        public static string dpDetail = string.Empty;
        

        /// <summary>
        /// Every member is static, so an instance carries no state of its own.
        /// </summary>
        public Calculation()
        {
        }

        /// <summary>
        /// Sizes the cartridge filter for the current flowsheet. It picks the stream the filter
        /// sits on, reads that flow from Globals.CFflowRates, sets Globals.IsCFOk, then runs
        /// CFCalculation with the flow per TIE stored in the first CF row. Each driver here sets
        /// Globals.CFflowRates to the solved flow vector just before the call.
        /// </summary>
        public static void GetCFData()
        {
            int id = 0;
            float TIE;
            float diffPressure = 0;
            
            TIE = 0;
            float flow = 0f;

            // Nothing is computed unless the flowsheet has a cartridge filter. In that case
            // Globals.streamID, IsCFOk and the CF table cells keep their previous values.
            if (FlowsheetData.isCF == true)
            {
                // The checks run in order and later flags overwrite earlier ones, so the filter
                // follows the last feed treatment present. With both pre-dose and after-dose on,
                // for example, streamID ends at 5.
                Globals.streamID = 2;
                if (FlowsheetData.isFeedPreDose == true)
                {
                    Globals.streamID = 3;
                }
                if ((FlowsheetData.isFeedStripper == true))
                {
                    Globals.streamID = 4;
                }
                if ((FlowsheetData.isFeedAfterDose == true))
                {
                    Globals.streamID = 5;
                }

                // When CFflowRates is null, flow stays 0, which clears IsCFOk below.
                if (Globals.CFflowRates != null)
                {
                    // The solved vector is indexed by streamID directly. In each driver here, flow
                    // unknowns 2 to 5 are copied to streams of the same number, so index and
                    // stream agree. The value is converted with unit code 5 and rounded to two
                    // decimals, so 123.456 becomes 123.46.
                    flow = Convert.ToSingle(Math.Round(UnitHelper.ToExtFlow(Globals.CFflowRates[Globals.streamID], 5), 2));
                }

                // A zero flow, including the null-vector case, clears Globals.IsCFOk; any other
                // value, negative included, sets it.
                if (flow != 0)
                {
                    Globals.IsCFOk = true;
                }
                else
                {
                    Globals.IsCFOk = false;                    
                }

                // Only the first CF row is used, and its CFID selects the catalogue row in
                // CFCalculation. With an empty CF table the sizing is skipped, but IsCFOk has
                // already been set above.
                if (WinflowsData.CF.Rows.Count > 0)
                {
                    DataRow dr = WinflowsData.CF.Rows[0];
                    id = Convert.ToInt32(dr["CFID"]);
                    if (dr["FlowPerT"] == DBNull.Value)
                    {
                        CFFPT_GPM = "4";
                    }
                    else
                    {
                        CFFPT_GPM = Convert.ToString(dr["FlowPerT"]);
                    }
                    // CFFPT is converted from code 5 into the internal flow unit and back out into
                    // UnitHelper.FlowUnit, so it shows the same design value in the selected unit.
                    CFFPT = Convert.ToString(UnitHelper.ToIntFlow(Convert.ToDouble(CFFPT_GPM), 5));
                    CFFPT = Convert.ToString(UnitHelper.ToExtFlow(Convert.ToDouble(CFFPT), UnitHelper.FlowUnit));

                    // Passing true makes CFCalculation size with CFFPT_GPM, just set above,
                    // instead of the catalogue DesignFlowPerTIE. The dp and TIE outputs are not
                    // used here.
                    CFCalculation(id, flow, out diffPressure, out TIE, true);

                    // The text results are written back by column position: the pressure-drop
                    // sentence goes to column 2 and the filter sentence to column 1. The CF table
                    // must keep those positions.
                    WinflowsData.CF.Rows[0][2] = dpDetail;
                    WinflowsData.CF.Rows[0][1] = filterDetail;

                }
            }
        }

        /// <summary>
        /// Function that veririfies the input to the pump.
        /// </summary>
        public static void PumpDataVerification()
        {
            // Publishes Globals.PumpInletPressure and Globals.PumpDischargePressure from pump row
            // 1 or from the first RO stage. When the row's isAuto flag is set, it also derives an
            // efficiency from the first stage feed flow and stores it as a percentage in column 3.
            // Any exception inside the try ends the method with no report; values already
            // published stay.
            Double inPress = 0;
            double pres = 0;
            float pumpingEff = 0f;
            double setPres = 0;

            float HPpumpingEff= 0f;

            try {
            if (WinflowsData.Pump.Rows.Count > 0)
            {
                // Pump row 1 is found by primary key. InletPress is converted into the external
                // pressure unit before it is published.
                inPress = AppUI.Utility.Utilities.GetValue(WinflowsData.Pump.Rows.Find(1)["InletPress"]);
                inPress = UnitHelper.ToExtPres(inPress, UnitHelper.PresUnit);
                Globals.PumpInletPressure = inPress;
            }

            // A user-entered discharge pressure is used only on single stage flowsheets. In every
            // other case the stage 0 feed pressure of roData[0] is taken. The variable pumpingEff
            // carries a pressure in this part.
            if (Globals.isPumpDischargePressure == true && FlowsheetData.isSingleStage == true)
            {
                if (WinflowsData.Pump.Rows.Count > 0)
                {
                    pumpingEff = AppUI.Utility.Utilities.GetValue(WinflowsData.Pump.Rows.Find(1)["DischargePress"]);
                   
                   pres = UnitHelper.ToExtPres(pumpingEff, UnitHelper.PresUnit);
                }

            }
            else
            {
                    pumpingEff = RODataHelper.GetROStageFeedPress(RODataHelper.roData[0], 0);
                   pres = UnitHelper.ToExtPres(pumpingEff, UnitHelper.PresUnit);
            }

            // With the turbo on stage 1, its boost pressure is converted the same way and
            // subtracted, so the published discharge pressure excludes the boost.
            if (FlowsheetData.isTurbo == true && Globals.TurboOnStage == 1)
            {
                setPres = Globals.TurboBoostPressure;
                pres -= UnitHelper.ToExtPres(setPres, UnitHelper.PresUnit);
            }
            Globals.PumpDischargePressure = pres;
            
                // Needs pump row 1 to exist. InitStreams adds it in each driver before this runs;
                // without it the lookup throws and the catch ends the method.
                if (Convert.ToBoolean(WinflowsData.Pump.Rows.Find(1)["isAuto"]) == true)
                {
                    float soluteWt = 0;
                    float feedFlow;
                    float density;

                    // Solute weight percent and density of the first stage feed ions turn the
                    // stage feed flow into feedFlow / density / (1 − wt%/100). For example, 100
                    // with density 1.02 and 3.5 wt% gives 100 / 1.02 / 0.965 ≈ 101.6.
                    soluteWt = (float)Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStageFeedIons(RODataHelper.roData[0], 0)));
                    density = (float)Chemistry.DensityFromMolal(soluteWt, Globals.Temperature);

                    feedFlow = RODataHelper.GetROStageFeedFlow( RODataHelper.roData[0], 0);
                    feedFlow = feedFlow / density / (1 - (soluteWt / 100));

                    float input = feedFlow;   //GPM
                    // A NaN or infinite result, such as from a zero density, is reduced to 0
                    // before the efficiency curve is applied.
                    if (Single.IsNaN(input) || Single.IsInfinity(input))
                    {
                        input = 0;
                    }

                    input = Convert.ToSingle(UnitHelper.ToExtFlow(input, 5));
                    
                    // Flows at or below 26, converted by UnitHelper.ConvertFlow(26, 14, 5), take
                    // 90, which the cap below lowers to 0.89. Larger flows use (5.5518·ln(input) +
                    // 39.437) / 100; input 100 gives (5.5518 × 4.605 + 39.437) / 100 ≈ 0.650.
                    if (input <= UnitHelper.ConvertFlow(26, 14, 5))
                    {
                        HPpumpingEff = 90;
                    }
                    else
                    {
                        HPpumpingEff= Convert.ToSingle((5.5518 * Math.Log( input) + 39.437) / 100);
                    }
                    // Caps the fraction at 0.89. The value 90 from the low-flow branch therefore
                    // always ends as 0.89.
                    if (HPpumpingEff > 0.89f)
                    {
                        HPpumpingEff = 0.89f;
                    }

                    if (WinflowsData.Pump.Rows.Count > 0)
                    {
                        DataRow dr = WinflowsData.Pump.Rows.Find(1);
                        // Column 3 of pump row 1 receives the fraction times 100, rounded to two
                        // decimals through a format string and stored as a decimal. For example,
                        // 0.650 is stored as 65.00.
                        dr[3] = Convert.ToDecimal(string.Format("{0:0.00}", HPpumpingEff * 100));

                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Function that is used to calculate the CF.
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="flow_GPM"></param>
        /// <param name="dp"></param>
        /// <param name="flowPerTIE"></param>
        /// <param name="blnflowPerTIE"></param>
        /// <returns></returns>
        public static float CFCalculation(int ID, float flow_GPM, out float dp, out float flowPerTIE, bool blnflowPerTIE)
        {
            // Variable declaration
            float nops;
            // Sizes the cartridge filters. The cartridge count is flow / TIE / flow per TIE; it is
            // rounded up for display, and the per-TIE flow actually reached and the pressure drop
            // follow from that rounded count. The method returns the unrounded count and fills the
            // CF display fields. The filter row for ID must exist in the freshly loaded table:
            // Find returns null otherwise, and the indexer on it throws.
            float tie;
            float dp_feet;
            float fpt = 0f;
            float areafl = 0f;
            float actualfr_GPM;
            float actualFlow = 0f;
            float visconst;
            float viscosity;
            string filtName = "";

            dp = 0;
            flowPerTIE = 0;
            // Composition of the stream GetCFData chose through Globals.streamID.
            dtComposition = StreamsHelper.GetStreamComposition(Globals.streamID);
            
                // Loads the whole cartridge filter table on every call and makes CF_ID its primary
                // key, so Rows.Find(ID) can work.
                DAL dalCF = new DAL();
                filters = dalCF.GetCartridgeFilters();
                filters.PrimaryKey = new DataColumn[] { filters.Columns["CF_ID"] };

                // Get data from DB
                filtName = Convert.ToString(filters.Rows.Find(ID)["Filter"]);
                tie = AppUI.Utility.Utilities.GetValue(filters.Rows.Find(ID)["TIE"]);
                dp_feet = AppUI.Utility.Utilities.GetValue(filters.Rows.Find(ID)["Coefficient"]);

                // With false, the catalogue DesignFlowPerTIE is used. With true, the value
                // GetCFData stored in CFFPT_GPM is used, and an empty or non-numeric string there
                // makes Convert.ToSingle throw.
                if (blnflowPerTIE == false)
                {
                    fpt = AppUI.Utility.Utilities.GetValue(filters.Rows.Find(ID)["DesignFlowPerTIE"]);
                }
                else
                {
                    fpt = Convert.ToSingle(CFFPT_GPM);
                }


                // areafl is only the display copy of fpt in UnitHelper.FlowUnit; the sizing below
                // keeps fpt in unit code 5.
                areafl = Convert.ToSingle(UnitHelper.ToIntFlow(fpt, 5));
                areafl = Convert.ToSingle(UnitHelper.ToExtFlow(areafl, UnitHelper.FlowUnit));
                                
                visconst= AppUI.Utility.Utilities.GetValue(filters.Rows.Find(ID)["viscosityConst"]);

                // Viscosity of the chosen stream comes from its solute weight percent and the
                // global temperature. The pressure drop is later scaled by viscosity /
                // viscosityConst of the filter row.
                viscosity = CalcsHelper.Viscosity((float)Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(dtComposition)), Globals.Temperature);

            // Calculate dp
            if (tie > 0) {
                nops = flow_GPM / tie / fpt;
                actualfr_GPM = flow_GPM / System.Convert.ToSingle(Math.Ceiling(nops)) / tie;
                dp = actualfr_GPM * dp_feet * viscosity / visconst;

                // The per-TIE flow and the pressure drop are converted from codes 5 and 3 into
                // internal units, then into the selected flow and pressure units.
                actualFlow = Convert.ToSingle(UnitHelper.ToIntFlow(actualfr_GPM, 5));
                actualFlow = Convert.ToSingle(UnitHelper.ToExtFlow(actualFlow, UnitHelper.FlowUnit));

                dp = Convert.ToSingle(UnitHelper.ToIntPres(dp, 3));
                dp = Convert.ToSingle(UnitHelper.ToExtPres(dp, UnitHelper.PresUnit));
            }
            else {
                // fpt is zeroed only after areafl was computed from it, so the filter sentence
                // still shows the design flow per TIE with a count of 0.
                nops = 0;
                fpt = 0;
                dp = 0;
                actualfr_GPM = 0;
            }

            // CFFlow shows the full flow of the chosen stream. When CFflowRates is null, the
            // previous text is kept.
            if (Globals.CFflowRates != null)
            {
                double flow=0;
                flow = UnitHelper.ToExtFlow(Globals.CFflowRates[Globals.streamID], UnitHelper.FlowUnit);
                CFFlow = flow.ToString("0.00");
            }

            //Display the Results
            CFNumFilter = Math.Ceiling(nops).ToString();
            CFDP = dp.ToString("0.00");
            // With blnflowPerTIE true, CFFPT keeps the value GetCFData set.
            if (blnflowPerTIE == false)
            {
                CFFPT = areafl.ToString();
            }
            CFActualFlow = actualFlow.ToString();
            // Unit names come from UnitHelper.GetUnitName with category codes 3 and 2 and the
            // current flow and pressure units.
            filterDetail = Math.Ceiling(nops) + " " + filtName + " Filter Cartridges at " + areafl + " " + UnitHelper.GetUnitName(3, UnitHelper.FlowUnit) + " Flow per TIE.";
            dpDetail = "dP for new filters = " + dp.ToString("0.00") + " " + UnitHelper.GetUnitName(2, UnitHelper.PresUnit) + ".";

            CFOutput = filterDetail + "\n" + dpDetail;
            return nops;
        }

        /// <summary>
        /// Function that performs the Calculation for Single Stage.
        /// </summary>
        public static void CalculateSingleStage(BackgroundWorker worker)
        {

            // Runs the one-stage flowsheet in this order: flow balance, feed treatment, a recycle
            // loop around the RO array, then product side dosing, stripping, EDI, bypass mixing
            // and final blending. worker.ReportProgress marks steps 1, 2 and 4.
            // Globals.boolBadCalc, if set during the loop, leaves the loop early, but the product
            // side steps still run.
            float purFeedPres;

            bool converged = false;
            bool convRO = true;

            // The stopwatches only feed Trace output. procStopWatch is started and stopped around
            // the first array call of each loop pass without a reset, so the time it reports adds
            // up over passes.
            Stopwatch procStopWatch;
            Stopwatch wholeStopWatch;
            procStopWatch = new Stopwatch();
            wholeStopWatch = new Stopwatch();
            wholeStopWatch.Start();

            // One Wegstein object serves both the recycle check of 39 against 7 and, with ERI, the
            // exchanger check of 43 against 8.
            Wegstein wegiter;
            wegiter = new Wegstein();

            
            worker.ReportProgress(1);
            // Must come first. It computes activity data from the feed and makes sure pump rows 1
            // to 3 exist, which the Rows.Find(1) lookups below depend on.
            InitStreams();

            float[] flowRates = new float[19];
            // Flow vector from the 19-equation balance. Its indices are equation unknowns, which
            // match stream numbers only up to 8; see the copy below.
            flowRates = CalculateSingleStageFlows();

            purFeedPres = 0;
            double dose=0;

            worker.ReportProgress(2);

            // With a fixed discharge pressure, pump row 1's DischargePress is passed by ref to
            // CalcArray as the set pressure; otherwise the 0 above is passed.
            if (Globals.isPumpDischargePressure == true)
            {
                purFeedPres = AppUI.Utility.Utilities.GetValue(WinflowsData.Pump.Rows.Find(1)["DischargePress"]);
            }

            // Records the first RO array's feed, permeate and concentrate streams: 6, 30 and 8 in
            // this layout.
            WinflowsData.ROData.Rows.Find(1)["FeedStreamID"] = Convert.ToInt32(6);
            WinflowsData.ROData.Rows.Find(1)["PermStreamID"] = Convert.ToInt32(30);
            WinflowsData.ROData.Rows.Find(1)["ConcStreamID"] = Convert.ToInt32(8);
           
            // Unknowns 0 to 8 go to streams of the same number. Unknown 10 goes to stream 30, and
            // unknowns 14, 15, 17 and 18 go to streams 31, 32, 33 and 34.
            WinflowsData.streams[0].Flow = flowRates[0];
            WinflowsData.streams[1].Flow = flowRates[1];
            WinflowsData.streams[2].Flow = flowRates[2];
            WinflowsData.streams[3].Flow = flowRates[3];
            WinflowsData.streams[4].Flow = flowRates[4];
            WinflowsData.streams[5].Flow = flowRates[5];
            WinflowsData.streams[6].Flow = flowRates[6];
            WinflowsData.streams[7].Flow = flowRates[7];
            WinflowsData.streams[8].Flow = flowRates[8];
            WinflowsData.streams[30].Flow = flowRates[10];
            WinflowsData.streams[31].Flow = flowRates[14];
            WinflowsData.streams[32].Flow = flowRates[15];
            WinflowsData.streams[33].Flow = flowRates[17];
            WinflowsData.streams[34].Flow = flowRates[18];

            // Cartridge sizing reads the solved flows through Globals.CFflowRates, so the vector
            // is published just before GetCFData runs.
            if (FlowsheetData.isCF == true)
            {
                Globals.CFflowRates = flowRates;
                GetCFData();
            }

            // ProcessStreamsTillROFeed zeroes streams 39 to 43, so the recycle seed on 39 must be
            // written after it. InitROData follows once the feed streams are in place.
            ProcessStreamsTillROFeed();
            RODataHelper.InitROData();

            // Seeds recycle stream 39 with the solved recycle flow (unknown 7) and the global
            // temperature. FirstRecycleGuess then estimates its ions from feed stream 5 and the
            // pass 0 membrane data.
            WinflowsData.streams[39].Flow = flowRates[7];
            WinflowsData.streams[39].Temperature = Globals.Temperature;
            FirstRecycleGuess(0, 5, 39);

            worker.ReportProgress(4);
            wegiter.WegIterations = 1;

            // Each pass mixes treated feed 5 with recycle 39 into RO feed 6. It then forces stream
            // 6 to the first RO temperature, converted into internal units, before array 0 runs.
            do
            {
                StreamsHelper.MixStream(5, 39, 6);
                WinflowsData.streams[6].Temperature = AppUI.Utility.Utilities.GetValue(UnitHelper.ToIntTemp(Globals.RO1Temp, UnitHelper.TempUnit));

                procStopWatch.Start();
                ArrayCalculation.CalcArray(0, ref convRO, ref purFeedPres, worker);
                procStopWatch.Stop();
                Trace.WriteLine("Array Time : " + procStopWatch.ElapsedMilliseconds);

                // When ERI, turbo or Pelton is present, the energy recovery branches run and the
                // recycle split of concentrate 8 below is skipped for this pass.
                if ((FlowsheetData.isERI == true) || (FlowsheetData.isTurbo == true) || (FlowsheetData.isPelton == true))
                {                    
                    // Repeats the cycle of copying concentrate 8 into 43, computing the work
                    // exchanger and rerunning the array until RecycleConvergence(43, 8) returns
                    // true. This loop has no pass limit of its own.
                    if (FlowsheetData.isERI == true)
                    {
                        do
                        {
                            StreamsHelper.CopyStream(8, 43, false);
                            CalcsHelper.CalculateWorkExchanger(WinflowsData.WorkExchanger);
                            ArrayCalculation.CalcArray(0, ref convRO, ref purFeedPres, worker);
                            converged = wegiter.RecycleConvergence(43, 8);
                        } while (converged != true);
                    }


                    // A turbo on a later stage runs exactly 50 cycles of copy, turbo and array,
                    // with no convergence test.
                    if ((FlowsheetData.isTurbo == true) && (Globals.TurboOnStage > 1))
                    {
                        int i = 0;
                        int amt = 50;

                        do
                        {
                            StreamsHelper.CopyStream(8, 43, false);
                            CalcsHelper.CalculateTurbo(WinflowsData.PressureExchanger);
                            ArrayCalculation.CalcArray(0, ref convRO, ref purFeedPres, worker);
                            i++;
                        } while (i < amt);
                    }
                    else if ((FlowsheetData.isTurbo == true) && (Globals.TurboOnStage == 1))
                    {
                        CalcsHelper.CalculateTurbo(WinflowsData.PressureExchanger);
                    }


                    if (FlowsheetData.isPelton == true)
                    {
                        CalcsHelper.CalculatePelton(WinflowsData.PeltonWheel);
                    }

                }
                else if (AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"]) > 0.00f)
                {
                    StreamsHelper.SplitStream(8, 7, 34, Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]), AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"]));
                }
                else
                {
                    // With no recycle, the split still runs, with percent 0.
                    StreamsHelper.SplitStream(8, 7, 34, true, 0);
                }

                // Leaves the loop at once when the array flagged a bad result. The steps after the
                // loop still run on whatever the streams hold.
                if (Globals.boolBadCalc == true)
                {
                    break;
                }

                // With recycle, the guess in 39 is compared with the newly split stream 7, and
                // convRO is cleared before the next CalcArray call. Without recycle, a single pass
                // ends the loop.
                if (AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"]) > 0.00f)
                {
                    converged = wegiter.RecycleConvergence(39, 7);
                    convRO = false;
                }
                else
                {
                    converged = true;
                }

            } while (converged == false);



            // Product dose 1 uses Dosing row 6 and DoseLocator row 1. Location 32 doses permeate
            // 30 into 32, 46 doses 46 into 49, and 47 doses 47 into 52. Each point not chosen
            // still gets its call, an undosed DoseStream or a CopyStream, so 32, 49 and 52 are
            // filled whichever point is picked.
            if (FlowsheetData.isProduct1Dose == true)
            {
                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 32)
                {
                    // With DosingOption 0, an undosed pass over 30→32 runs first.
                    if ((int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["DosingOption"]) == 0)
                    {
                        ChemicalTreatment.DoseStream(30, 32, 0, 0, 0, 0, 0, 0, out dose, 6);
                    }
                    // DoseStream's return value goes to AddedKGPCM and its out value to
                    // FlowRateKGPS on the same dosing row. Its inputs are that row's chemicalid,
                    // DosingOption and four targets, and the last argument is the row number.
                    WinflowsData.Dosing.Rows.Find(6)["AddedKGPCM"] = ChemicalTreatment.DoseStream(30, 32, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["DosingOption"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["TotalHardness"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetLSI"]), out dose, 6);
                    WinflowsData.Dosing.Rows.Find(6)["FlowRateKGPS"] = dose;

                }
                else
                {
                    // With the locator elsewhere, 30 is still carried into 32 by a DoseStream call
                    // with chemical id and all targets zero.
                    ChemicalTreatment.DoseStream(30, 32, 0, 0, 0, 0, 0, 0, out dose, 6);
                }
                // The 46 and 47 checks are separate ifs, not else branches, so each of the three
                // points is handled on every run.
                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 46)
                {
                    WinflowsData.Dosing.Rows.Find(6)["AddedKGPCM"] = ChemicalTreatment.DoseStream(46, 49, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["DosingOption"]),
                                     (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["TotalHardness"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetLSI"]), out dose, 6);

                    WinflowsData.Dosing.Rows.Find(6)["FlowRateKGPS"] = dose;

                }
                else
                {
                    StreamsHelper.CopyStream(46, 49, false);
                }
                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 47)
                {
                    WinflowsData.Dosing.Rows.Find(6)["AddedKGPCM"] = ChemicalTreatment.DoseStream(47, 52, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["DosingOption"]),
                                   (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["TotalHardness"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetLSI"]), out dose, 6);

                    WinflowsData.Dosing.Rows.Find(6)["FlowRateKGPS"] = dose;
                }
                else
                {
                    StreamsHelper.CopyStream(47, 52, false);
                }
            }
            else
            {
                // Without product dose 1, all three points get their undosed calls.
                ChemicalTreatment.DoseStream(30, 32, 0, 0, 0, 0, 0, 0, out dose, 6);
                StreamsHelper.CopyStream(46, 49, false);
                StreamsHelper.CopyStream(47, 52, false);
            }


            // The product stripper takes 32 into 31 with Stripping row 4. Without a stripper it
            // still runs, with zero CO2, H2S and NH3 concentrations, so 31 is produced either way.
            if (FlowsheetData.isProductStripper == true)
            {
                ChemicalTreatment.StripStream(32, 31, 4, Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["CO2Concentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["H2SConcentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["NH3Concentration"]));
            }
            else
            {
                ChemicalTreatment.StripStream(32, 31, 4, 0.00, 0.00, 0.00);
            }

            // Product dose 2 (Dosing row 5, DoseLocator row 2) writes 32 again, now from 31. Dose
            // 1, the stripper and dose 2 therefore act in series on that point.
            if (FlowsheetData.isProductDose == true)
            {
                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 32)
                {
                    WinflowsData.Dosing.Rows.Find(5)["AddedKGPCM"] = ChemicalTreatment.DoseStream(31, 32, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["DosingOption"]),
                                    (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["TotalHardness"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetLSI"]), out dose, 5);

                    WinflowsData.Dosing.Rows.Find(5)["FlowRateKGPS"] = dose;

                }
                else
                {
                    ChemicalTreatment.DoseStream(31, 32, 0, 0, 0, 0, 0, 0, out dose, 5);
                }
                // At location 46 or 47, dose 2 writes 49 or 52 again from 46 or 47, replacing what
                // dose 1 wrote there.
                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 46)
                {
                    WinflowsData.Dosing.Rows.Find(5)["AddedKGPCM"] = ChemicalTreatment.DoseStream(46, 49, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["DosingOption"]),
                                     (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["TotalHardness"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetLSI"]), out dose, 5);
  
                    WinflowsData.Dosing.Rows.Find(5)["FlowRateKGPS"] = dose;
                }
                else
                {
                    StreamsHelper.CopyStream(46, 49, false);
                }
                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 47)
                {
                    WinflowsData.Dosing.Rows.Find(5)["AddedKGPCM"] = ChemicalTreatment.DoseStream(47, 52, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["DosingOption"]),
                                        (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["TotalHardness"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetLSI"]), out dose, 5);

                    WinflowsData.Dosing.Rows.Find(5)["FlowRateKGPS"] = dose;

                }
                else
                {
                    StreamsHelper.CopyStream(47, 52, false);
                }

            }
            else
            {
                ChemicalTreatment.DoseStream(31, 32, 0, 0, 0, 0, 0, 0, out dose, 5);
                StreamsHelper.CopyStream(46, 49, false);
                StreamsHelper.CopyStream(47, 52, false);
            }

            // EDILocator's first cell picks where EDI runs. Location 32 runs EDI on 32; location
            // 46 runs it on the dosed stream 49, and 47 on 52. Points without EDI are copied on:
            // 32 to 44, 49 to 50, 52 to 53.
            if (FlowsheetData.isEDI == true)
            {
                if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 32)
                {
                    CalcsHelper.CalculateEDI(WinflowsData.EDI, 32);
                }
                else
                {
                    StreamsHelper.CopyStream(32, 44, false);
                }
                if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 46)
                {
                    CalcsHelper.CalculateEDI(WinflowsData.EDI, 49);
                }
                else
                {
                    StreamsHelper.CopyStream(49, 50, false);
                }
                if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 47)
                {
                    CalcsHelper.CalculateEDI(WinflowsData.EDI, 52);
                }
                else
                {
                    StreamsHelper.CopyStream(52, 53, false);
                }
            }
            else
            {
                StreamsHelper.CopyStream(32, 44, false);
                StreamsHelper.CopyStream(49, 50, false);
                StreamsHelper.CopyStream(52, 53, false);
            }

            // Stream 33 combines 44 with feed bypass stream 1, which was split off in
            // ProcessStreamsTillROFeed.
            StreamsHelper.MixStream(44, 1, 33);


            // With a feed bypass, either product dose can also sit after that mix. Dose 1 at
            // location 58 doses 33 into 58, and dose 2 at 58 doses 58 into 59; otherwise each runs
            // undosed.
            if (FlowsheetData.isFeedByPass == true)
            {
                if (FlowsheetData.isProduct1Dose == true)
                {
                    if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 58)
                    {
                        WinflowsData.Dosing.Rows.Find(6)["AddedKGPCM"] = ChemicalTreatment.DoseStream(33, 58, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["DosingOption"]),
                                         (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["TotalHardness"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetLSI"]), out dose, 6);
                        WinflowsData.Dosing.Rows.Find(6)["FlowRateKGPS"] = dose;

                    }
                    else
                    {
                        ChemicalTreatment.DoseStream(33, 58, 0, 0, 0, 0, 0, 0, out dose, 6);
                    }
                }
                else
                {
                    ChemicalTreatment.DoseStream(33, 58, 0, 0, 0, 0, 0, 0, out dose, 6);
                }
                if (FlowsheetData.isProductDose == true)
                {
                    if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 58)
                    {
                        WinflowsData.Dosing.Rows.Find(5)["AddedKGPCM"] = ChemicalTreatment.DoseStream(58, 59, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["DosingOption"]),
                                         (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["TotalHardness"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetLSI"]), out dose, 5);

                        WinflowsData.Dosing.Rows.Find(5)["FlowRateKGPS"] = dose;
                    }
                    else
                    {
                        ChemicalTreatment.DoseStream(58, 59, 0, 0, 0, 0, 0, 0, out dose, 5);
                    }
                }
            }

            // Pump pressures and the auto efficiency are taken only after the loop, from the final
            // stage 0 data.
            PumpDataVerification();

            // The energy recovery devices are evaluated once more on the final streams.
            if (FlowsheetData.isERI == true)
            {
                CalcsHelper.CalculateWorkExchanger(WinflowsData.WorkExchanger);
            }

            if (FlowsheetData.isTurbo == true)
            {
                CalcsHelper.CalculateTurbo(WinflowsData.PressureExchanger);
            }

            // Stream 9 receives a copy of permeate 30.
            StreamsHelper.CopyStream(30, 9, false);

            // With two or more streams listed in Globals.streams, they are blended into 55.
            // Product dose 1 at 55 then writes 56, and dose 2 at 55 writes 57 from 56; otherwise
            // both pass through undosed.
            if (Globals.streams.Count > 1)
            {
                MixFinalStream();

                if (FlowsheetData.isProduct1Dose == true)
                {
                    if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 55)
                    {
                        WinflowsData.Dosing.Rows.Find(6)["AddedKGPCM"] = ChemicalTreatment.DoseStream(55, 56, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["DosingOption"]),
                                   (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["TotalHardness"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetLSI"]), out dose, 6);
                        WinflowsData.Dosing.Rows.Find(6)["FlowRateKGPS"] = dose;
                    }
                    else
                    {
                        ChemicalTreatment.DoseStream(55, 56, 0, 0, 0, 0, 0, 0, out dose, 6);
                    }
                }
                else
                {
                    ChemicalTreatment.DoseStream(55, 56, 0, 0, 0, 0, 0, 0, out dose, 6);
                }

                if (FlowsheetData.isProductDose == true)
                {
                    if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 55)
                    {
                        WinflowsData.Dosing.Rows.Find(5)["AddedKGPCM"] = ChemicalTreatment.DoseStream(56, 57, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["DosingOption"]),
                                  (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["TotalHardness"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetLSI"]), out dose, 5);

                        WinflowsData.Dosing.Rows.Find(5)["FlowRateKGPS"] = dose;
                    }
                    else
                    {
                        ChemicalTreatment.DoseStream(56, 57, 0, 0, 0, 0, 0, 0, out dose, 5);
                    }
                }
            }

            // The total run time goes to Trace output only.
            wholeStopWatch.Stop();
            Trace.WriteLine("Total Time : " + wholeStopWatch.ElapsedMilliseconds);
        }

        public static void MixFinalStream()
        {
            // Blends each stream number in Globals.streams into stream 55. SDI, ionic strength and
            // 19 species are weighted by a mass-based flow, and pH by alkalinity times that flow;
            // the blended composition is charge balanced before it is written. With fewer than two
            // listed streams, 55 is left unchanged.
            if (Globals.streams.Count < 2) { return; }

            double[] ions = null;

            float flow=0;
            float tempflow;
            float phCalc=0;
            float sdiTempCalc=0;
            float sdiCalc=0;
            float tempCalc = 0;
            float tempISCalc = 0;
            float specDens;
            float wtd;

            double[] composition = new double[19];
            // Each entry of Globals.streams is converted with Convert.ToInt32 to a stream number.
            foreach (object streamNum in Globals.streams)
            {
                tempflow = 0;
                sdiTempCalc = 0;
                wtd = 0;

                ions = StreamsHelper.GetStreamComposition(Convert.ToInt32(streamNum));
                // Weight percent solute and density at the global temperature turn the stream flow
                // into flow × density × (1 − wt%/100). For example, 10 with density 1.02 and 3.5
                // wt% gives 10 × 1.02 × 0.965 ≈ 9.84.
                wtd = (float)Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(ions));
                specDens = (float)Chemistry.DensityFromMolal((float)wtd, Globals.Temperature);
                double[] species = StreamsHelper.GetTotalSpecies(ions);
                tempflow = (float)(StreamsHelper.GetStreamFlow(Convert.ToInt32(streamNum)) * specDens * (1 - 0.01 * wtd));

                // Ionic strength is summed as IS × weight and is not divided afterwards;
                // ChargeBalance receives it in that form.
                tempISCalc += ((float)(StreamsHelper.CalculateStreamIS(Convert.ToInt32(streamNum)) * tempflow));
                sdiCalc += (float)(StreamsHelper.GetStreamSDI(Convert.ToInt32(streamNum)) * tempflow);
                double alkalinityTemp;
                // sdiTempCalc is reset each pass and holds only this stream's alkalinity.
                // Multiplied by the weight, it decides how much this stream's pH counts.
                sdiTempCalc += (float)(StreamsHelper.GetStreamAlkalinity(Convert.ToInt32(streamNum), out alkalinityTemp));
                phCalc += (float)(StreamsHelper.GetStreampH(Convert.ToInt32(streamNum)) * sdiTempCalc * tempflow);

                tempCalc += (float)sdiTempCalc * tempflow;
                flow += tempflow;

                for (int i = 0; i < 19; i++)
                {
                    composition[i] = composition[i] + species[i] * tempflow;
                }
            }
            // Species and SDI are divided by the total weight, and pH by the sum of alkalinity ×
            // weight. If either total is zero, these float divisions give NaN or infinity.
            for (int i = 0; i < 19; i++)
            {
                composition[i] = composition[i] / flow;
            }

            phCalc = phCalc/tempCalc;
            sdiCalc = sdiCalc / flow;

            // The averaged pH becomes a hydrogen ion value for ChargeBalance; pH 7.5 gives 10^-7.5
            // ≈ 3.16e-8. ChargeBalance returns the adjusted pH through phCalc, and that is what
            // stream 55 keeps.
            double hplus = Math.Pow(10, (0 - phCalc));

            double[] newIons = null;

            newIons = StreamsHelper.ChargeBalance(composition, hplus, tempISCalc, out phCalc);

            // Copies 34 ion entries, so ChargeBalance must return at least 34 values.
            for (int i = 0; i < 34; i++)
            {
                WinflowsData.streams[55].Ions[i] = newIons[i];
            }
            
            wtd = (float)Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(ions));
            specDens = (float)Chemistry.DensityFromMolal((float)wtd, Globals.Temperature);
            // Weight is turned back into a volume flow by dividing by density and by the solvent
            // fraction, the reverse of the weighting above.
            WinflowsData.streams[55].Flow = AppUI.Utility.Utilities.GetValue(flow / specDens / (1 - 0.01 * wtd));
            WinflowsData.streams[55].PH = phCalc;
            WinflowsData.streams[55].SDI = sdiCalc;
            WinflowsData.streams[55].Temperature = Globals.Temperature;
        }

        /// <summary>
        /// Function that performs the Calculation for Two Stage.
        /// </summary>
        public static void CalculateTwoStage(BackgroundWorker worker)
        {
            // Runs the two-stage flowsheet. The recycle loop covers only the first array; the
            // interstage stripper, the interstage dose and the second array each run once after
            // it. Product treatment, energy recovery and final mixing follow, in the same pattern
            // as the single stage run.
            bool converged = false;
            bool convRO = true;

            Wegstein wegiter;
            wegiter = new Wegstein();

            worker.ReportProgress(1);
            InitStreams();
            // Unknowns from the 24-equation balance; their indices are not stream numbers.
            float[] flowRates = new float[24];
            flowRates = CalculateTwoStageFlows();
            float setPressure = 0f;
            double dose = 0;

            worker.ReportProgress(2);

            // Array 1 takes 6 and gives permeate 14 and concentrate 15. Array 2 takes 18 and gives
            // permeate 19 and concentrate 34.
            WinflowsData.ROData.Rows.Find(1)["FeedStreamID"] = Convert.ToInt32(6);
            WinflowsData.ROData.Rows.Find(1)["PermStreamID"] = Convert.ToInt32(14);
            WinflowsData.ROData.Rows.Find(1)["ConcStreamID"] = Convert.ToInt32(15);
           
            WinflowsData.ROData.Rows.Find(2)["FeedStreamID"] = Convert.ToInt32(18);
            WinflowsData.ROData.Rows.Find(2)["PermStreamID"] = Convert.ToInt32(19);
            WinflowsData.ROData.Rows.Find(2)["ConcStreamID"] = Convert.ToInt32(34);
            
            // Unknown 10 goes to stream 14 and unknown 8 to stream 15. Unknowns 14 to 17 go to
            // streams 16 to 19. Unknowns 11 to 13 go to split flow streams 46, 49 and 50, and 18
            // to 23 cover streams 30 to 34.
            WinflowsData.streams[0].Flow = flowRates[0];
            WinflowsData.streams[1].Flow = flowRates[1];
            WinflowsData.streams[2].Flow = flowRates[2];
            WinflowsData.streams[3].Flow = flowRates[3];
            WinflowsData.streams[4].Flow = flowRates[4];
            WinflowsData.streams[5].Flow = flowRates[5];
            WinflowsData.streams[6].Flow = flowRates[6];
            WinflowsData.streams[7].Flow = flowRates[7];
            WinflowsData.streams[14].Flow = flowRates[10];
            WinflowsData.streams[15].Flow = flowRates[8];
            WinflowsData.streams[16].Flow = flowRates[14];
            WinflowsData.streams[17].Flow = flowRates[15];
            WinflowsData.streams[18].Flow = flowRates[16];
            WinflowsData.streams[19].Flow = flowRates[17];
            WinflowsData.streams[30].Flow = flowRates[18];
            WinflowsData.streams[31].Flow = flowRates[19];
            WinflowsData.streams[32].Flow = flowRates[20];
            WinflowsData.streams[33].Flow = flowRates[22];
            WinflowsData.streams[34].Flow = flowRates[23];
            WinflowsData.streams[46].Flow = flowRates[11];
            WinflowsData.streams[49].Flow = flowRates[12];
            WinflowsData.streams[50].Flow = flowRates[13];

            // A two-stage layout without an interstage pump is switched to have one in
            // FlowsheetData, and a message box tells the user. The change stays in place after the
            // run.
            if (FlowsheetData.isInterPump == false)
            {
                MessageBox.Show("Two Stage flowsheets require an interstage pump for proper Array performance.  An interstage pump has been added.");
                FlowsheetData.isInterPump = true;
            }

            if (FlowsheetData.isCF == true)
            {
                Globals.CFflowRates = flowRates;
                GetCFData();
            }


            ProcessStreamsTillROFeed();
            RODataHelper.InitROData();

            // Seeds recycle 39 from unknown 7 and estimates its ions against pass 0 with feed
            // stream 5, as in the single stage run.
            WinflowsData.streams[39].Flow = flowRates[7];
            WinflowsData.streams[39].Temperature = Globals.Temperature;
            FirstRecycleGuess(0, 5, 39);

            worker.ReportProgress(4);

            wegiter.WegIterations = 1;
            do
            {
                // Each pass feeds array 0 with the mix of 5 and 39 at the first RO temperature.
                // The second array is not run inside this loop.
                StreamsHelper.MixStream(5, 39, 6);
                WinflowsData.streams[6].Temperature = AppUI.Utility.Utilities.GetValue(UnitHelper.ToIntTemp(Globals.RO1Temp, UnitHelper.TempUnit));
                ArrayCalculation.CalcArray(0, ref convRO, ref setPressure, worker);

                if ((FlowsheetData.isERI == true) || (FlowsheetData.isTurbo == true) || (FlowsheetData.isPelton == true))
                {
                    if (FlowsheetData.isERI == true)
                    {
                        do
                        {
                            StreamsHelper.CopyStream(8, 43, false);
                            CalcsHelper.CalculateWorkExchanger(WinflowsData.WorkExchanger);
                            ArrayCalculation.CalcArray(0, ref convRO, ref setPressure, worker);
                            converged = wegiter.RecycleConvergence(43, 8);
                        } while (converged != true);
                    }

                    if ((FlowsheetData.isTurbo == true) && (Globals.TurboOnStage > 1))
                    {
                        int i = 0;
                        int amt = 50;

                        do
                        {
                            StreamsHelper.CopyStream(8, 43, false);
                            CalcsHelper.CalculateTurbo(WinflowsData.PressureExchanger);
                            ArrayCalculation.CalcArray(0, ref convRO, ref setPressure, worker);
                            i++;
                        } while (i < amt);
                    }
                    else if ((FlowsheetData.isTurbo == true) && (Globals.TurboOnStage == 1))
                    {
                        CalcsHelper.CalculateTurbo(WinflowsData.PressureExchanger);
                    }

                    if (FlowsheetData.isPelton == true)
                    {
                        CalcsHelper.CalculatePelton(WinflowsData.PeltonWheel);
                    }
                }
                else if (AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"]) > 0.00f)
                {
                    StreamsHelper.SplitStream(15, 7, 16, Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]), AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"]));
                }
                else
                {
                    StreamsHelper.SplitStream(15, 7, 16, true, 0);
                }
                // Stream 16 is forced to the second RO temperature on every pass, including energy
                // recovery passes where no split ran.
                WinflowsData.streams[16].Temperature = AppUI.Utility.Utilities.GetValue(UnitHelper.ToIntTemp(Globals.RO2Temp, UnitHelper.TempUnit));

                if (Globals.boolBadCalc == true)
                {
                    break;
                }

                if (AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"]) > 0.00f)
                {
                    converged = wegiter.RecycleConvergence(39, 7);
                    convRO = false;
                }
                else
                {
                    converged = true;
                }
            } while (converged == false);

            // The interstage treatment runs once, after convergence: strip 16 into 17 with
            // Stripping row 2, then dose 17 into 18 with Dosing row 3.
            if (FlowsheetData.isInterStripper == true)
            {
                ChemicalTreatment.StripStream(16, 17, 2, Convert.ToDouble(WinflowsData.Stripping.Rows.Find(2)["CO2Concentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(2)["H2SConcentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(2)["NH3Concentration"]));
            }
            else
            {
                ChemicalTreatment.StripStream(16, 17, 2, 0.00, 0.00, 0.00);
            }

            if (FlowsheetData.isInterDose == true)
            {
                WinflowsData.Dosing.Rows.Find(3)["AddedKGPCM"] = ChemicalTreatment.DoseStream(17, 18, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(3)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(3)["DosingOption"]),
                                 (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(3)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(3)["TotalHardness"]),
                                 (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(3)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(3)["targetLSI"]), out dose, 3);
                WinflowsData.Dosing.Rows.Find(3)["FlowRateKGPS"] = dose;
            }
            else
            {
                ChemicalTreatment.DoseStream(17, 18, 0, 0, 0, 0, 0, 0, out dose, 3);
            }

            // The second array (index 1) runs once on stream 18, with convRO and setPressure as
            // the loop left them.
            ArrayCalculation.CalcArray(1, ref convRO, ref setPressure, worker);

            // Total permeate 30 is the blend of both arrays' permeates, 14 and 19, and the product
            // dosing below starts from it.
            StreamsHelper.MixStream(14, 19, 30);
            if (FlowsheetData.isProduct1Dose == true)
            {
                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 32)
                {
                    WinflowsData.Dosing.Rows.Find(6)["AddedKGPCM"] = ChemicalTreatment.DoseStream(30, 32, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["DosingOption"]),
                                    (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["TotalHardness"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetLSI"]), out dose, 6);

                    WinflowsData.Dosing.Rows.Find(6)["FlowRateKGPS"] = dose;
                }
                else
                {
                    ChemicalTreatment.DoseStream(30, 32, 0, 0, 0, 0, 0, 0, out dose, 6);
                }
                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 46)
                {
                    WinflowsData.Dosing.Rows.Find(6)["AddedKGPCM"] = ChemicalTreatment.DoseStream(46, 49, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["DosingOption"]),
                                    (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["TotalHardness"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetLSI"]), out dose, 6);
                    WinflowsData.Dosing.Rows.Find(6)["FlowRateKGPS"] = dose;
                }
                else
                {                     
                    StreamsHelper.CopyStream(46, 49, false);
                }
                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 47)
                {
                    WinflowsData.Dosing.Rows.Find(6)["AddedKGPCM"] = ChemicalTreatment.DoseStream(47, 52, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["DosingOption"]),
                                   (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["TotalHardness"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetLSI"]), out dose, 6);

                    WinflowsData.Dosing.Rows.Find(6)["FlowRateKGPS"] = dose;
                }
                else
                {
                    StreamsHelper.CopyStream(47, 52, false);
                }
            }
            else
            {
                ChemicalTreatment.DoseStream(30, 32, 0, 0, 0, 0, 0, 0, out dose, 6);
                StreamsHelper.CopyStream(46, 49, false);
                StreamsHelper.CopyStream(47, 52, false);
            }

            if (FlowsheetData.isProductStripper == true)
            {
                ChemicalTreatment.StripStream(32, 31, 4, Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["CO2Concentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["H2SConcentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["NH3Concentration"]));
            }
            else
            {
                ChemicalTreatment.StripStream(32, 31, 4, 0.00, 0.00, 0.00);
            }

            if (FlowsheetData.isProductDose == true)
            {
                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 32)
                {
                    WinflowsData.Dosing.Rows.Find(5)["AddedKGPCM"] = ChemicalTreatment.DoseStream(31, 32, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["DosingOption"]),
                                     (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["TotalHardness"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetLSI"]), out dose, 5);
                    WinflowsData.Dosing.Rows.Find(5)["FlowRateKGPS"] = dose;
                }
                else
                {
                    ChemicalTreatment.DoseStream(31, 32, 0, 0, 0, 0, 0, 0, out dose, 5);
                }
                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 46)
                {
                    WinflowsData.Dosing.Rows.Find(5)["AddedKGPCM"] = ChemicalTreatment.DoseStream(46, 49, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["DosingOption"]),
                                     (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["TotalHardness"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetLSI"]), out dose, 5);

                    WinflowsData.Dosing.Rows.Find(5)["FlowRateKGPS"] = dose;
                }
                else
                {
                    StreamsHelper.CopyStream(46, 49, false);
                }
                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 47)
                {
                    WinflowsData.Dosing.Rows.Find(5)["AddedKGPCM"] = ChemicalTreatment.DoseStream(47, 52, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["DosingOption"]),
                                    (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["TotalHardness"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetLSI"]), out dose, 5);
                    WinflowsData.Dosing.Rows.Find(5)["FlowRateKGPS"] = dose;
                }
                else
                {
                    StreamsHelper.CopyStream(47, 52, false);
                }
            }
            else
            {
                ChemicalTreatment.DoseStream(31, 32, 0, 0, 0, 0, 0, 0, out dose, 5);
                StreamsHelper.CopyStream(46, 49, false);
                StreamsHelper.CopyStream(47, 52, false);
            }

            // EDI placement follows the same three-point rule as in the single stage run.
            if (FlowsheetData.isEDI == true)
            {
                if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 32)
                {
                    CalcsHelper.CalculateEDI(WinflowsData.EDI, 32);
                }
                else
                {
                    StreamsHelper.CopyStream(32, 44, false);
                }
                if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 46)
                {
                    CalcsHelper.CalculateEDI(WinflowsData.EDI, 49);
                }
                else
                {
                    StreamsHelper.CopyStream(49, 50, false);
                }
                if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 47)
                {
                    CalcsHelper.CalculateEDI(WinflowsData.EDI, 52);
                }
                else
                {
                    StreamsHelper.CopyStream(52, 53, false);
                }
            }
            else
            {
                StreamsHelper.CopyStream(32, 44, false);
                StreamsHelper.CopyStream(49, 50, false);
                StreamsHelper.CopyStream(52, 53, false);
            }

            // Here the pump data and the energy recovery devices are handled before 44 and bypass
            // 1 are mixed into 33, and no feed-bypass dosing step runs.
            PumpDataVerification();

            if (FlowsheetData.isERI == true)
            {
                CalcsHelper.CalculateWorkExchanger(WinflowsData.WorkExchanger);
            }

            if (FlowsheetData.isTurbo == true)
            {
                CalcsHelper.CalculateTurbo(WinflowsData.PressureExchanger);
            }

            StreamsHelper.MixStream(44, 1, 33);

            // Final blending into 55 and the optional doses 55 to 56 and 56 to 57 follow, as in
            // the single stage run.
            if (Globals.streams.Count > 1)
            {
                MixFinalStream();
                if (FlowsheetData.isProduct1Dose == true)
                {
                    if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 55)
                    {
                        WinflowsData.Dosing.Rows.Find(6)["AddedKGPCM"] = ChemicalTreatment.DoseStream(55, 56, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["DosingOption"]),
                                   (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["TotalHardness"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetLSI"]), out dose, 6);
                        WinflowsData.Dosing.Rows.Find(6)["FlowRateKGPS"] = dose;
                    }
                    else
                    {
                        ChemicalTreatment.DoseStream(55, 56, 0, 0, 0, 0, 0, 0, out dose, 6);
                    }
                }
                else
                {
                    ChemicalTreatment.DoseStream(55, 56, 0, 0, 0, 0, 0, 0, out dose, 6);
                }

                if (FlowsheetData.isProductDose == true)
                {
                    if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 55)
                    {
                        WinflowsData.Dosing.Rows.Find(5)["AddedKGPCM"] = ChemicalTreatment.DoseStream(56, 57, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["DosingOption"]),
                                   (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["TotalHardness"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetLSI"]), out dose, 5);
                        WinflowsData.Dosing.Rows.Find(5)["FlowRateKGPS"] = dose;
                    }
                    else
                    {
                        ChemicalTreatment.DoseStream(56, 57, 0, 0, 0, 0, 0, 0, out dose, 5);
                    }
                }
                else
                {
                    ChemicalTreatment.DoseStream(56, 57, 0, 0, 0, 0, 0, 0, out dose, 5);
                }
            }
        }

        /// <summary>
        /// Function that performs the Calculation for Two Pass.
        /// </summary>
        public static void CalculateTwoPass(BackgroundWorker worker)
        {
            // Runs the two-pass flowsheet with up to three recycles. Recycle splits pass 1
            // concentrate 8 into 7, Recycle2 splits pass 2 concentrate 15 into 16, which returns
            // through 41, and Recycle3 sends part of pass 2 reject 17 back to the feed through 18.
            // Nested loops handle them: an inner pass 1 loop, a pass 2 loop, and an outer loop
            // comparing 39 with 40, the mix of 7 and 18.
            Stopwatch wholeStopWatch = new Stopwatch();

            wholeStopWatch.Start();

            bool converged = false;
            bool convRO = true;
            bool convRO1 = false;
            bool convRO2 = true;
            bool convERI = true;
            double dose;

            // Separate Wegstein objects keep each recycle's history apart: wegiter0 for the outer
            // loop, wegiter1 for pass 2, wegiterERI for the work exchanger, and wegintern1,
            // created below, for the inner pass 1 loop.
            Wegstein wegiter0 = new Wegstein();
            Wegstein wegiter1 = new Wegstein();
            Wegstein wegiterERI = new Wegstein();

            worker.ReportProgress(1);
            InitStreams();

            float[] flowRates = new float[33];
            flowRates = CalculateTwoPassFlows();

            float setPressure = 0f;
            dose = 0;

            worker.ReportProgress(2);

            // Array 1 takes 6 and gives permeate 9 and concentrate 8. Array 2 takes 14 and gives
            // permeate 30 and concentrate 15.
            WinflowsData.ROData.Rows.Find(1)["FeedStreamID"] = Convert.ToInt32(6);
            WinflowsData.ROData.Rows.Find(1)["PermStreamID"] = Convert.ToInt32(9);
            WinflowsData.ROData.Rows.Find(1)["ConcStreamID"] = Convert.ToInt32(8);
           
            WinflowsData.ROData.Rows.Find(2)["FeedStreamID"] = Convert.ToInt32(14);
            WinflowsData.ROData.Rows.Find(2)["PermStreamID"] = Convert.ToInt32(30);
            WinflowsData.ROData.Rows.Find(2)["ConcStreamID"] = Convert.ToInt32(15);

            // The mapping from unknowns to streams differs from the other layouts. For example,
            // unknown 21 goes to stream 10, 20 to 18, 22 to 19, and 24 to 30.
            WinflowsData.streams[0].Flow = flowRates[0];
            WinflowsData.streams[1].Flow = flowRates[1];
            WinflowsData.streams[2].Flow = flowRates[2];
            WinflowsData.streams[3].Flow = flowRates[3];
            WinflowsData.streams[4].Flow = flowRates[4];
            WinflowsData.streams[5].Flow = flowRates[5];
            WinflowsData.streams[6].Flow = flowRates[6];
            WinflowsData.streams[7].Flow = flowRates[7];
            WinflowsData.streams[9].Flow = flowRates[10];
            WinflowsData.streams[8].Flow = flowRates[8];
            WinflowsData.streams[11].Flow = flowRates[14];
            WinflowsData.streams[13].Flow = flowRates[15];
            WinflowsData.streams[14].Flow = flowRates[16];
            WinflowsData.streams[30].Flow = flowRates[24];
            WinflowsData.streams[31].Flow = flowRates[28];
            WinflowsData.streams[32].Flow = flowRates[29];
            WinflowsData.streams[33].Flow = flowRates[31];
            WinflowsData.streams[15].Flow = flowRates[18];
            WinflowsData.streams[17].Flow = flowRates[19];
            WinflowsData.streams[16].Flow = flowRates[17];
            WinflowsData.streams[10].Flow = flowRates[21];
            WinflowsData.streams[18].Flow = flowRates[20];
            WinflowsData.streams[19].Flow = flowRates[22];
            WinflowsData.streams[34].Flow = flowRates[32];

            if (FlowsheetData.isCF == true)
            {
                Globals.CFflowRates = flowRates;
                GetCFData();
            }

            ProcessStreamsTillROFeed();
            RODataHelper.InitROData();
            
            worker.ReportProgress(4);
            wegiter0.WegIterations = 1;

            Wegstein wegintern1 = new Wegstein();

            WinflowsData.streams[39].Flow = flowRates[7];
            WinflowsData.streams[39].Temperature = Globals.Temperature;
            FirstRecycleGuess(0, 5, 39);

            // With ERI, exchanger recycle 45 is seeded from unknown 8, the first pass concentrate,
            // and its ions are estimated like those of 39.
            if (FlowsheetData.isERI == true)
            {
                WinflowsData.streams[45].Flow = flowRates[8];
                WinflowsData.streams[45].Temperature = Globals.Temperature;
                FirstRecycleGuess(0, 5, 45);
            }

            // With Recycle3, the flow of 39 is raised to unknown 7 plus unknown 20 after its ions
            // were estimated from unknown 7 alone.
            if (AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) > 0)
            {
                WinflowsData.streams[39].Flow = flowRates[7] + flowRates[20];
            }

            // With Recycle2, 41 is seeded from unknown 17 and estimated against roData[1], with
            // stream 13 as feed.
            if (AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) > 0)
            {
                WinflowsData.streams[41].Flow = flowRates[17];
                WinflowsData.streams[41].Temperature = Globals.Temperature;
                FirstRecycleGuess(1, 13, 41);
            }

            do
            {
                // wegintern1 restarts at iteration 1 on every outer pass, while its object, and
                // whatever it holds, is kept across passes.
                wegintern1.WegIterations = 1;
                do
                {
                    StreamsHelper.MixStream(5, 39, 6);
                    WinflowsData.streams[6].Temperature = AppUI.Utility.Utilities.GetValue(UnitHelper.ToIntTemp(Globals.RO1Temp, UnitHelper.TempUnit));

                    // Without an interstage pump, the stage 0 and module 0 feed pressures of pass
                    // 0 are set to 0 before each array run.
                    if (FlowsheetData.isInterPump == false)
                    {
                        RODataHelper.SetROStageFeedPress(ref RODataHelper.roData[0], 0, 0f);
                        RODataHelper.SetROModuleFeedPress(ref RODataHelper.roData[0], 0, 0, 0f);
                    }

                    ArrayCalculation.CalcArray(0, ref convRO, ref setPressure, worker);
                    
                    if ((FlowsheetData.isERI == true) || (FlowsheetData.isTurbo == true) || (FlowsheetData.isPelton == true))
                    {
                        if (FlowsheetData.isERI == true)
                        {
                            do
                            {
                                StreamsHelper.CopyStream(8, 45, false);
                                CalcsHelper.CalculateWorkExchanger(WinflowsData.WorkExchanger);
                                ArrayCalculation.CalcArray(0, ref convRO, ref setPressure, worker);
                                convERI = wegiterERI.RecycleConvergence(45, 8);
                            } while (convERI != true);
                        }

                        if ((FlowsheetData.isTurbo == true) && (Globals.TurboOnStage > 1))
                        {
                            int i = 0;
                            int amt = 50;
                            
                            do
                            {
                                StreamsHelper.CopyStream(8, 45, false);
                                CalcsHelper.CalculateTurbo(WinflowsData.PressureExchanger);
                                ArrayCalculation.CalcArray(0, ref convRO, ref setPressure, worker);
                                i++;
                            } while (i < amt);
                        }
                        else if ((FlowsheetData.isTurbo == true) && (Globals.TurboOnStage == 1))
                        {
                            CalcsHelper.CalculateTurbo(WinflowsData.PressureExchanger);
                        }

                        if (FlowsheetData.isPelton == true)
                        {
                            CalcsHelper.CalculatePelton(WinflowsData.PeltonWheel);
                        }

                        // A pass with an energy recovery device counts as converged for the inner
                        // loop.
                        convRO1 = true;
                    }
                    else if ((AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) > 0.00) || (AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"]) == 0.00))
                    {
                        break;
                    }
                    else
                    {
                        convRO1 = wegintern1.RecycleConvergence(39, 7);
                    }
                } while (convRO1 == false);


                // Concentrate 8 is split into recycle 7 and stream 10 by the Recycle value, or
                // with percent 0 when Recycle is zero or negative.
                if (AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"]) > 0.00f)
                {
                    StreamsHelper.SplitStream(8, 7, 10, Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]), AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"]));
                }
                else
                {
                    StreamsHelper.SplitStream(8, 7, 10, true, 0);
                }
                
                if (Globals.boolBadCalc == true)
                {
                    break;
                }

                // Pass 1 permeate 9 is stripped into 11 (Stripping row 2) and dosed into 13
                // (Dosing row 3) on every outer pass.
                if (FlowsheetData.isInterStripper == true)
                {
                    ChemicalTreatment.StripStream(9, 11, 2, Convert.ToDouble(WinflowsData.Stripping.Rows.Find(2)["CO2Concentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(2)["H2SConcentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(2)["NH3Concentration"]));
                }
                else
                {
                    ChemicalTreatment.StripStream(9, 11, 2, 0.00, 0.00, 0.00);
                }

                if (FlowsheetData.isInterDose == true)
                {
                    WinflowsData.Dosing.Rows.Find(3)["AddedKGPCM"] = ChemicalTreatment.DoseStream(11, 13, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(3)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(3)["DosingOption"]),
                                     (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(3)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(3)["TotalHardness"]),
                                     (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(3)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(3)["targetLSI"]), out dose, 3);
                    WinflowsData.Dosing.Rows.Find(3)["FlowRateKGPS"] = dose;
                }
                else
                {
                    ChemicalTreatment.DoseStream(11, 13, 0, 0, 0, 0, 0, 0, out dose, 3);
                }

                // The pass 2 loop mixes 13 with recycle 41 into feed 14 at the second RO
                // temperature, runs array 1, and splits concentrate 15 into 16 and 17 by Recycle2.
                wegiter1.WegIterations = 1;
                do
                {
                    StreamsHelper.MixStream(13, 41, 14);
                    WinflowsData.streams[14].Temperature = AppUI.Utility.Utilities.GetValue(UnitHelper.ToIntTemp(Globals.RO2Temp, UnitHelper.TempUnit));

                    ArrayCalculation.CalcArray(1, ref convRO, ref setPressure, worker);

                    if (AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) > 0.00f)
                    {
                        StreamsHelper.SplitStream(15, 16, 17, Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]), AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]));
                    }
                    else
                    {
                        StreamsHelper.SplitStream(15, 16, 17, true, 0);
                    }

                    // Stops after one pass when Recycle2 is zero or less, or after a bad result;
                    // otherwise 41 is compared with the recycled part 16.
                    if ((AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) <= 0.00) || (Globals.boolBadCalc == true))
                    {
                        break;
                    }
                    else
                    {
                        convRO2 = wegiter1.RecycleConvergence(41, 16);
                    }

                } while (convRO2 != true);

                // Pass 2 reject 17 is split by Recycle3 into 18, which returns to the feed, and
                // 19.
                if (AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) > 0.00f)
                {
                    StreamsHelper.SplitStream(17, 18, 19, Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]), AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]));
                }
                else
                {
                    StreamsHelper.SplitStream(17, 18, 19, true, 0);
                }

                // Stream 40 = 7 + 18 is the total recycle the outer loop compares with guess 39.
                StreamsHelper.MixStream(7, 18, 40);

                if (Globals.boolBadCalc == true)
                {
                    break;
                }
                if (AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) > 0.00)
                {
                    converged = wegiter0.RecycleConvergence(39, 40);
                }
                else
                {
                    converged = true;
                }

                // convRO is false for every array run after the first outer pass.
                convRO = false;

                // Without an interstage pump, pass 1 works against pass 2's feed pressure. Every
                // bank of pass 0 gets the stage 0 feed pressure of roData[1] as back pressure, in
                // roData and in the ROElementData row keyed (1, bank + 1).
                if (FlowsheetData.isInterPump == false) {
                    int i = RODataHelper.GetRONumBanks(RODataHelper.roData[0]);
                        float prod = RODataHelper.GetROStageFeedPress( RODataHelper.roData[1], 0);
                        for (int j = 0; j < i; j++)
                        {
                            RODataHelper.SetROStageBackPress(ref RODataHelper.roData[0], j, prod);

                            WinflowsData.ROElementData.Rows.Find(new object[2] { 1, j + 1 })["BackPressure"] = prod;
                        }
                }
            } while (converged == false);

            // The product dosing, stripping and EDI steps follow the same points and rows as in
            // the single stage run.
            if (FlowsheetData.isProduct1Dose == true)
            {
                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 32)
                {
                    WinflowsData.Dosing.Rows.Find(6)["AddedKGPCM"] = ChemicalTreatment.DoseStream(30, 32, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["DosingOption"]),
                                    (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["TotalHardness"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetLSI"]), out dose, 6);
                    WinflowsData.Dosing.Rows.Find(6)["FlowRateKGPS"] = dose;
                }
                else
                {
                    ChemicalTreatment.DoseStream(30, 32, 0, 0, 0, 0, 0, 0, out dose, 6);
                }
                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 46)
                {
                    WinflowsData.Dosing.Rows.Find(6)["AddedKGPCM"] = ChemicalTreatment.DoseStream(46, 49, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["DosingOption"]),
                                    (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["TotalHardness"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetLSI"]), out dose, 6);
                    WinflowsData.Dosing.Rows.Find(6)["FlowRateKGPS"] = dose;
                }
                else
                {
                    StreamsHelper.CopyStream(46, 49);
                }
                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 47)
                {
                    WinflowsData.Dosing.Rows.Find(6)["AddedKGPCM"] = ChemicalTreatment.DoseStream(47, 52, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["DosingOption"]),
                                   (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["TotalHardness"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetLSI"]), out dose, 6);
                    WinflowsData.Dosing.Rows.Find(6)["FlowRateKGPS"] = dose;
                }
                else
                {
                    StreamsHelper.CopyStream(47, 52);
                }
            }
            else
            {
                ChemicalTreatment.DoseStream(30, 32, 0, 0, 0, 0, 0, 0, out dose, 6);
                StreamsHelper.CopyStream(46, 49, false);
                StreamsHelper.CopyStream(47, 52, false);
            }

            if (FlowsheetData.isProductStripper == true)
            {
                ChemicalTreatment.StripStream(32, 31, 4, Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["CO2Concentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["H2SConcentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["NH3Concentration"]));
            }
            else
            {
                ChemicalTreatment.StripStream(32, 31, 4, 0.00, 0.00, 0.00);
            }

            if (FlowsheetData.isProductDose == true)
            {
                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 32)
                {
                    WinflowsData.Dosing.Rows.Find(5)["AddedKGPCM"] = ChemicalTreatment.DoseStream(31, 32, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["DosingOption"]),
                                    (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["TotalHardness"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetLSI"]), out dose, 5);
                    WinflowsData.Dosing.Rows.Find(5)["FlowRateKGPS"] = dose;
                }
                else
                {
                    ChemicalTreatment.DoseStream(31, 32, 0, 0, 0, 0, 0, 0, out dose, 5);
                }
                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 46)
                {
                    WinflowsData.Dosing.Rows.Find(5)["AddedKGPCM"] = ChemicalTreatment.DoseStream(46, 49, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["DosingOption"]),
                                     (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["TotalHardness"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetLSI"]), out dose, 5);

                    WinflowsData.Dosing.Rows.Find(5)["FlowRateKGPS"] = dose;
                }
                else
                {
                    StreamsHelper.CopyStream(46, 49);
                }
                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 47)
                {
                    WinflowsData.Dosing.Rows.Find(5)["AddedKGPCM"] = ChemicalTreatment.DoseStream(47, 52, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["DosingOption"]),
                                   (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["TotalHardness"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetLSI"]), out dose, 5);

                    WinflowsData.Dosing.Rows.Find(5)["FlowRateKGPS"] = dose;
                }
                else
                {
                    StreamsHelper.CopyStream(47, 52);
                }
            }
            else
            {
                ChemicalTreatment.DoseStream(31, 32, 0, 0, 0, 0, 0, 0, out dose, 5);
                StreamsHelper.CopyStream(46, 49, false);
                StreamsHelper.CopyStream(47, 52, false);
            }

            if (FlowsheetData.isEDI == true)
            {
                if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 32)
                {
                    CalcsHelper.CalculateEDI(WinflowsData.EDI, 32);
                }
                else
                {
                    StreamsHelper.CopyStream(32, 44);
                }
                if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 46)
                {
                    CalcsHelper.CalculateEDI(WinflowsData.EDI, 49);
                }
                else
                {
                    StreamsHelper.CopyStream(49, 50);
                }
                if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 47)
                {
                    CalcsHelper.CalculateEDI(WinflowsData.EDI, 52);
                }
                else
                {
                    StreamsHelper.CopyStream(52, 53);
                }
            }
            else
            {
                StreamsHelper.CopyStream(32, 44);
                StreamsHelper.CopyStream(49, 50);
                StreamsHelper.CopyStream(52, 53);
            }

            // 33 blends 44 with bypass 1, and 34 gathers the rejects 10 and 19.
            StreamsHelper.MixStream(44, 1, 33);
            StreamsHelper.MixStream(10, 19, 34);
            
            PumpDataVerification();

            if (FlowsheetData.isERI == true)
            {
                CalcsHelper.CalculateWorkExchanger(WinflowsData.WorkExchanger);
            }

            if (FlowsheetData.isTurbo == true)
            {
                CalcsHelper.CalculateTurbo(WinflowsData.PressureExchanger);
            }

            // With ERI, 34 is rebuilt from 38 and 19 once the work exchanger has run again.
            if (FlowsheetData.isERI == true)
            {
                StreamsHelper.MixStream(38, 19, 34);
            }

            if (Globals.streams.Count > 1)
            {
                MixFinalStream(); 
                if (FlowsheetData.isProduct1Dose == true)
                {
                    if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 55)
                    {
                        WinflowsData.Dosing.Rows.Find(6)["AddedKGPCM"] = ChemicalTreatment.DoseStream(55, 56, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["DosingOption"]),
                                       (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["TotalHardness"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetLSI"]), out dose, 6);
                        WinflowsData.Dosing.Rows.Find(6)["FlowRateKGPS"] = dose;
                    }
                    else
                    {
                        ChemicalTreatment.DoseStream(55, 56, 0, 0, 0, 0, 0, 0, out dose, 6);
                    }
                }
                else
                {
                    ChemicalTreatment.DoseStream(55, 56, 0, 0, 0, 0, 0, 0, out dose, 6);
                }

                if (FlowsheetData.isProductDose == true)
                {
                    if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 55)
                    {
                        WinflowsData.Dosing.Rows.Find(5)["AddedKGPCM"] = ChemicalTreatment.DoseStream(56, 57, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["DosingOption"]),
                                       (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["TotalHardness"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetLSI"]), out dose, 5);
                        WinflowsData.Dosing.Rows.Find(5)["FlowRateKGPS"] = dose;
                    }
                    else
                    {
                        ChemicalTreatment.DoseStream(56, 57, 0, 0, 0, 0, 0, 0, out dose, 5);
                    }
                }
                else
                {
                    ChemicalTreatment.DoseStream(56, 57, 0, 0, 0, 0, 0, 0, out dose, 5);
                }
            }
            wholeStopWatch.Stop();
            System.Diagnostics.Trace.WriteLine("Total Time : " + wholeStopWatch.ElapsedMilliseconds);
        }

        /// <summary>
        /// Function that performs the Calculation for Three Pass Mixed Bed.
        /// </summary>
        public static void CalculateThreePassFeed(BackgroundWorker worker)
        {
            // Runs the three-pass flowsheet whose Recycle3 and Recycle5 streams return to the
            // feed. Pass 1 concentrate 8 splits into 7 and 10, pass 2 reject 17 into 18 and 19,
            // and pass 3 reject 27 into 28 and 29. Inner loops converge 41 for pass 2 and 42 for
            // pass 3, and the outer loop compares 39 with 40 = 7 + 18 + 28. Back pressures tie
            // each pump-less pass to the next pass's feed pressure.
            bool converged = false;
            bool convRO = true;
            bool convRO1 = false;
            bool convRO2 = true;
            bool convRO3 = true;

            Wegstein wegiter0 = new Wegstein();
            Wegstein wegiter1 = new Wegstein();
            Wegstein wegiter2 = new Wegstein();
            Wegstein wegiterERI = new Wegstein();

            worker.ReportProgress(1);
            InitStreams();

            double dose = 0;

            // Unknowns from the 43-equation balance, built with recycleToFeed true.
            float[] flowRates = new float[43];
            flowRates = CalculateThreePassFeedFlows();

            float setPressure = 0f;

            worker.ReportProgress(2);

            // Arrays 1, 2 and 3 take 6, 14 and 24; their permeates are 9, 20 and 30, and their
            // concentrates 8, 15 and 25.
            WinflowsData.ROData.Rows.Find(1)["FeedStreamID"] = Convert.ToInt32(6);
            WinflowsData.ROData.Rows.Find(1)["PermStreamID"] = Convert.ToInt32(9);
            WinflowsData.ROData.Rows.Find(1)["ConcStreamID"] = Convert.ToInt32(8);
           
            WinflowsData.ROData.Rows.Find(2)["FeedStreamID"] = Convert.ToInt32(14);
            WinflowsData.ROData.Rows.Find(2)["PermStreamID"] = Convert.ToInt32(20);
            WinflowsData.ROData.Rows.Find(2)["ConcStreamID"] = Convert.ToInt32(15);

            WinflowsData.ROData.Rows.Find(3)["FeedStreamID"] = Convert.ToInt32(24);
            WinflowsData.ROData.Rows.Find(3)["PermStreamID"] = Convert.ToInt32(30);
            WinflowsData.ROData.Rows.Find(3)["ConcStreamID"] = Convert.ToInt32(25);
            
            // Pass 3 unknowns 26 to 29 go to streams 24, 26, 25 and 30. Unknowns 38 to 40 go to 27
            // to 29, and 41 and 42 go to 33 and 34.
            WinflowsData.streams[0].Flow = flowRates[0];
            WinflowsData.streams[1].Flow = flowRates[1];
            WinflowsData.streams[2].Flow = flowRates[2];
            WinflowsData.streams[3].Flow = flowRates[3];
            WinflowsData.streams[4].Flow = flowRates[4];
            WinflowsData.streams[5].Flow = flowRates[5];
            WinflowsData.streams[6].Flow = flowRates[6];
            WinflowsData.streams[7].Flow = flowRates[7];
            WinflowsData.streams[9].Flow = flowRates[10];
            WinflowsData.streams[8].Flow = flowRates[8];
            WinflowsData.streams[11].Flow = flowRates[14];
            WinflowsData.streams[13].Flow = flowRates[15];
            WinflowsData.streams[14].Flow = flowRates[16];
            WinflowsData.streams[20].Flow = flowRates[20];
            WinflowsData.streams[21].Flow = flowRates[24];
            WinflowsData.streams[23].Flow = flowRates[25];
            WinflowsData.streams[15].Flow = flowRates[18];
            WinflowsData.streams[17].Flow = flowRates[34];
            WinflowsData.streams[16].Flow = flowRates[17];
            WinflowsData.streams[10].Flow = flowRates[33];
            WinflowsData.streams[18].Flow = flowRates[35];
            WinflowsData.streams[19].Flow = flowRates[36];
            WinflowsData.streams[24].Flow = flowRates[26];
            WinflowsData.streams[30].Flow = flowRates[29];
            WinflowsData.streams[25].Flow = flowRates[28];
            WinflowsData.streams[31].Flow = flowRates[30];
            WinflowsData.streams[32].Flow = flowRates[31];
            WinflowsData.streams[33].Flow = flowRates[41];
            WinflowsData.streams[26].Flow = flowRates[27];
            WinflowsData.streams[27].Flow = flowRates[38];
            WinflowsData.streams[28].Flow = flowRates[39];
            WinflowsData.streams[29].Flow = flowRates[40];
            WinflowsData.streams[34].Flow = flowRates[42];

            if (FlowsheetData.isCF == true)
            {
                Globals.CFflowRates = flowRates;
                GetCFData();
            }

            ProcessStreamsTillROFeed();
            RODataHelper.InitROData();
            
            worker.ReportProgress(4);

            wegiter0.WegIterations = 1;

            Wegstein wegintern1 = new Wegstein();

            WinflowsData.streams[39].Flow = flowRates[7];
            WinflowsData.streams[39].Temperature = Globals.Temperature;
            FirstRecycleGuess(0, 5, 39);
            // With ERI, exchanger recycle 45 is seeded from unknown 7 and estimated against pass
            // 0.
            if (FlowsheetData.isERI == true)
            {
                WinflowsData.streams[45].Flow = flowRates[7];
                WinflowsData.streams[45].Temperature = Globals.Temperature;
                FirstRecycleGuess(0, 5, 45);
            }

            if (AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) > 0)
            {
                if (AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle5"]) > 0)
                {
                    WinflowsData.streams[39].Flow = flowRates[7] + flowRates[35] + flowRates[39];
                }

                WinflowsData.streams[39].Flow = flowRates[7] + flowRates[35];
            }

            if (AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) > 0)
            {
                WinflowsData.streams[41].Flow = flowRates[17];
                WinflowsData.streams[41].Temperature = Globals.Temperature;
                FirstRecycleGuess(1, 13, 41);
            }

            // With Recycle4, pass 3 recycle 42 is seeded from unknown 27 and estimated against
            // roData[2], with stream 23 as feed.
            if (AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle4"]) > 0)
            {
                WinflowsData.streams[42].Flow = flowRates[27];
                WinflowsData.streams[42].Temperature = Globals.Temperature;
                FirstRecycleGuess(2, 23, 42);
            }

            do
            {
                wegintern1.WegIterations = 1;
                do
                {
                    StreamsHelper.MixStream(5, 39, 6);
                    WinflowsData.streams[6].Temperature = AppUI.Utility.Utilities.GetValue(UnitHelper.ToIntTemp(Globals.RO1Temp, UnitHelper.TempUnit));

                    if (FlowsheetData.isInterPump == false)
                    {
                        RODataHelper.SetROStageFeedPress(ref RODataHelper.roData[0], 0, 0f);
                        RODataHelper.SetROModuleFeedPress(ref RODataHelper.roData[0], 0, 0, 0f);
                    }

                    ArrayCalculation.CalcArray(0, ref convRO, ref setPressure, worker);

                    if ((FlowsheetData.isERI == true) || (FlowsheetData.isTurbo == true) || (FlowsheetData.isPelton == true))
                    {
                        if (FlowsheetData.isERI == true)
                        {
                            do
                            {
                                StreamsHelper.CopyStream(8, 45, false);
                                CalcsHelper.CalculateWorkExchanger(WinflowsData.WorkExchanger);
                                ArrayCalculation.CalcArray(0, ref convRO, ref setPressure, worker);
                                converged = wegiterERI.RecycleConvergence(45, 8);
                            } while (converged != true);
                        }

                        if ((FlowsheetData.isTurbo == true) && (Globals.TurboOnStage > 1))
                        {
                            int i = 0;
                            int amt = 50;

                            do
                            {
                                StreamsHelper.CopyStream(8, 45, false);
                                CalcsHelper.CalculateTurbo(WinflowsData.PressureExchanger);
                                ArrayCalculation.CalcArray(0, ref convRO, ref setPressure, worker);
                                i++;
                            } while (i < amt);
                        }
                        else if ((FlowsheetData.isTurbo == true) && (Globals.TurboOnStage == 1))
                        {
                            CalcsHelper.CalculateTurbo(WinflowsData.PressureExchanger);
                        }

                        if (FlowsheetData.isPelton == true)
                        {
                            CalcsHelper.CalculatePelton(WinflowsData.PeltonWheel);
                        }

                        convRO1 = true;
                    }
                    else if ((AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) > 0) || (AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle5"]) > 0) || (AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"]) == 0.00))
                    {
                        break;
                    }
                    else
                    {
                        convRO1 = wegintern1.RecycleConvergence(39, 7);
                    }
                } while (convRO1 == false);

                if (AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"]) > 0.00f)
                {
                    StreamsHelper.SplitStream(8, 7, 10, Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]), AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"]));
                }
                else
                {
                    StreamsHelper.SplitStream(8, 7, 10, true, 0);
                }

               // A bad array result ends the outer loop before the pass 2 and pass 3 treatment
               // runs.
               if (Globals.boolBadCalc == true)
                {
                    break;
                }

                if (FlowsheetData.isInterStripper == true)
                {
                    ChemicalTreatment.StripStream(9, 11, 2, Convert.ToDouble(WinflowsData.Stripping.Rows.Find(2)["CO2Concentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(2)["H2SConcentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(2)["NH3Concentration"]));
                }
                else
                {
                    ChemicalTreatment.StripStream(9, 11, 2, 0.00, 0.00, 0.00);
                }

                if (FlowsheetData.isInterDose == true)
                {
                    WinflowsData.Dosing.Rows.Find(3)["AddedKGPCM"] = ChemicalTreatment.DoseStream(11, 13, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(3)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(3)["DosingOption"]),
                                     (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(3)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(3)["TotalHardness"]),
                                     (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(3)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(3)["targetLSI"]), out dose, 3);

                    WinflowsData.Dosing.Rows.Find(3)["FlowRateKGPS"] = dose;
                }
                else
                {
                    ChemicalTreatment.DoseStream(11, 13, 0, 0, 0, 0, 0, 0, out dose, 3);
                }

                wegiter1.WegIterations = 1;

                do
                {
                    // Without a pre-product pump, the stage 0 and module 0 feed pressures of pass
                    // 2 are set to 0 before each array 1 run.
                    if (FlowsheetData.isPreProductPump == false)
                    {
                        RODataHelper.SetROStageFeedPress(ref RODataHelper.roData[1], 0, 0f);
                        RODataHelper.SetROModuleFeedPress(ref RODataHelper.roData[1], 0, 0, 0f);
                    }

                    StreamsHelper.MixStream(13, 41, 14);
                    WinflowsData.streams[14].Temperature = AppUI.Utility.Utilities.GetValue(UnitHelper.ToIntTemp(Globals.RO2Temp, UnitHelper.TempUnit));

                    ArrayCalculation.CalcArray(1, ref convRO, ref setPressure, worker);

                    if (AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) > 0.00f)
                    {
                        StreamsHelper.SplitStream(15, 16, 17, Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]), AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]));
                    }
                    else
                    {
                        StreamsHelper.SplitStream(15, 16, 17, true, 0);
                    }

                    if ((AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) <= 0.00) || (Globals.boolBadCalc == true))
                    {
                        break;
                    }
                    else
                    {
                        convRO2 = wegiter1.RecycleConvergence(41, 16);
                    }

                } while (convRO2 != true);

                // Checked again after the pass 2 loop, which can exit on a bad result without
                // converging.
                if (Globals.boolBadCalc == true)
                {
                    break;
                }

                if (AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) > 0.00f)
                {
                    StreamsHelper.SplitStream(17, 18, 19, Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]), AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]));
                }
                else
                {
                    StreamsHelper.SplitStream(17, 18, 19, true, 0);
                }

                // Pass 2 permeate 20 is stripped into 21 with Stripping row 3 and dosed into 23
                // with Dosing row 4.
                if (FlowsheetData.isPreProductStripper == true)
                {
                    ChemicalTreatment.StripStream(20, 21, 3, Convert.ToDouble(WinflowsData.Stripping.Rows.Find(3)["CO2Concentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(3)["H2SConcentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(3)["NH3Concentration"]));
                }
                else
                {
                    ChemicalTreatment.StripStream(20, 21, 3, 0.00, 0.00, 0.00);
                }
                if (FlowsheetData.isPreProductDose == true)
                {
                    WinflowsData.Dosing.Rows.Find(4)["AddedKGPCM"] = ChemicalTreatment.DoseStream(21, 23, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(4)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(4)["DosingOption"]),
                                     (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(4)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(4)["TotalHardness"]),
                                     (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(4)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(4)["targetLSI"]), out dose, 4);

                    WinflowsData.Dosing.Rows.Find(4)["FlowRateKGPS"] = dose;
                }
                else
                {
                    ChemicalTreatment.DoseStream(21, 23, 0, 0, 0, 0, 0, 0, out dose, 4);
                }

                wegiter2.WegIterations = 1;

                // The pass 3 loop mixes 23 with recycle 42 into 24 at the third RO temperature,
                // runs array 2, splits concentrate 25 into 26 and 27 by Recycle4, and compares 42
                // with 26.
                do
                {
                    StreamsHelper.MixStream(23, 42, 24);
                    WinflowsData.streams[24].Temperature = AppUI.Utility.Utilities.GetValue(UnitHelper.ToIntTemp(Globals.RO3Temp, UnitHelper.TempUnit));
                    ArrayCalculation.CalcArray(2, ref convRO, ref setPressure, worker);

                    if (AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle4"]) > 0.00f)
                    {
                        StreamsHelper.SplitStream(25, 26, 27, Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]), AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle4"]));
                    }
                    else
                    {
                        StreamsHelper.SplitStream(25, 26, 27, true, 0);
                    }

                    if ((AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle4"]) <= 0.00) || (Globals.boolBadCalc == true))
                    {
                        break;
                    }
                    else
                    {
                        convRO3 = wegiter2.RecycleConvergence(42, 26);
                    }

                } while (convRO3 != true);

                // Pass 3 reject 27 is split by Recycle5 into 28, which returns to the feed, and
                // 29.
                if (AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle5"]) > 0.00f)
                {
                    StreamsHelper.SplitStream(27, 28, 29, Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]), AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle5"]));
                }
                else
                {
                    StreamsHelper.SplitStream(27, 28, 29, true, 0);
                }

                // 43 = 18 + 28 gathers the returns from passes 2 and 3, and 40 = 7 + 43 is the
                // full feed recycle compared with 39.
                StreamsHelper.MixStream(18, 28, 43);
                StreamsHelper.MixStream(7, 43, 40);

                if (Globals.boolBadCalc == true)
                {
                    break;
                }
                if ((AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) > 0.00) || (AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle5"]) > 0.00))
                {
                    converged = wegiter0.RecycleConvergence(39, 40);
                }
                else
                {
                    converged = true;
                }

                convRO = false;

                int stage;
                float backPress;

                // Each pass without its own pump gets the next pass's stage 0 feed pressure as
                // back pressure on all its banks. Pass 1 uses ROElementData rows (1, bank + 1) and
                // pass 2 uses rows (2, bank + 1).
                if (FlowsheetData.isInterPump == false)
                {
                    stage = RODataHelper.GetRONumBanks(RODataHelper.roData[0]);

                    backPress=  RODataHelper.GetROStageFeedPress(RODataHelper.roData[1],0);

                    for (int j = 0; j < stage; j++)
                    {
                        RODataHelper.SetROStageBackPress(ref RODataHelper.roData[0], j, backPress);

                        WinflowsData.ROElementData.Rows.Find(new object[2] { 1, j + 1 })["BackPressure"] = backPress;
                    }
                }

                if (FlowsheetData.isPreProductPump == false)
                {
                    stage = RODataHelper.GetRONumBanks(RODataHelper.roData[1]);
                    backPress = RODataHelper.GetROStageFeedPress(RODataHelper.roData[2], 0);

                    for (int j = 0; j < stage; j++)
                    {
                        RODataHelper.SetROStageBackPress(ref RODataHelper.roData[1], j, backPress);

                        WinflowsData.ROElementData.Rows.Find(new object[2] { 2, j + 1 })["BackPressure"] = backPress;
                    }
                }
            } while (converged == false);

            // EDI placement is applied here before the product dosing, and again after it below.
            if (FlowsheetData.isEDI == true)
            {
                if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 32)
                {
                    CalcsHelper.CalculateEDI(WinflowsData.EDI, 32);
                }
                else
                {
                    StreamsHelper.CopyStream(32, 44, false);
                }
                if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 46)
                {
                    CalcsHelper.CalculateEDI(WinflowsData.EDI, 49);
                }
                else
                {
                    StreamsHelper.CopyStream(49, 50, false);
                }
                if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 47)
                {
                    CalcsHelper.CalculateEDI(WinflowsData.EDI, 52);
                }
                else
                {
                    StreamsHelper.CopyStream(52, 53, false);
                }
            }
            else
            {
                StreamsHelper.CopyStream(32, 44, false);
                StreamsHelper.CopyStream(49, 50, false);
                StreamsHelper.CopyStream(52, 53, false);
            }

            // Product dosing and stripping use the same points and rows as in the other drivers.
            if (FlowsheetData.isProduct1Dose == true)
            {
                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 32)
                {
                    WinflowsData.Dosing.Rows.Find(6)["AddedKGPCM"] = ChemicalTreatment.DoseStream(30, 32, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["DosingOption"]),
                                    (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["TotalHardness"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetLSI"]), out dose, 6);

                    WinflowsData.Dosing.Rows.Find(6)["FlowRateKGPS"] = dose;
                }
                else
                {
                    ChemicalTreatment.DoseStream(30, 32, 0, 0, 0, 0, 0, 0, out dose, 6);
                }
                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 46)
                {
                    WinflowsData.Dosing.Rows.Find(6)["AddedKGPCM"] = ChemicalTreatment.DoseStream(46, 49, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["DosingOption"]),
                                    (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["TotalHardness"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetLSI"]), out dose, 6);

                    WinflowsData.Dosing.Rows.Find(6)["FlowRateKGPS"] = dose;
                }
                else
                {
                    StreamsHelper.CopyStream(46, 49, false);
                }
                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 47)
                {
                    WinflowsData.Dosing.Rows.Find(6)["AddedKGPCM"] = ChemicalTreatment.DoseStream(47, 52, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["DosingOption"]),
                                   (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["TotalHardness"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetLSI"]), out dose, 6);

                    WinflowsData.Dosing.Rows.Find(6)["FlowRateKGPS"] = dose;
                }
                else
                {
                    StreamsHelper.CopyStream(47, 52, false);
                }
            }
            else
            {
                ChemicalTreatment.DoseStream(30, 32, 0, 0, 0, 0, 0, 0, out dose, 6);
                StreamsHelper.CopyStream(46, 49, false);
                StreamsHelper.CopyStream(47, 52, false);
            }

            if (FlowsheetData.isProductStripper == true)
            {
                ChemicalTreatment.StripStream(32, 31, 4, Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["CO2Concentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["H2SConcentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["NH3Concentration"]));
            }
            else
            {
                ChemicalTreatment.StripStream(32, 31, 4, 0.00, 0.00, 0.00);
            }

            if (FlowsheetData.isProductDose == true)
            {
                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 32)
                {
                    WinflowsData.Dosing.Rows.Find(5)["AddedKGPCM"] = ChemicalTreatment.DoseStream(31, 32, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["DosingOption"]),
                                    (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["TotalHardness"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetLSI"]), out dose, 5);

                    WinflowsData.Dosing.Rows.Find(5)["FlowRateKGPS"] = dose;
                }
                else
                {
                    ChemicalTreatment.DoseStream(31, 32, 0, 0, 0, 0, 0, 0, out dose, 5);
                }
                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 46)
                {
                    WinflowsData.Dosing.Rows.Find(5)["AddedKGPCM"] = ChemicalTreatment.DoseStream(46, 49, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["DosingOption"]),
                                     (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["TotalHardness"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetLSI"]), out dose, 5);

                    WinflowsData.Dosing.Rows.Find(5)["FlowRateKGPS"] = dose;
                }
                else
                {
                    StreamsHelper.CopyStream(46, 49, false);
                }
                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 47)
                {
                    WinflowsData.Dosing.Rows.Find(5)["AddedKGPCM"] = ChemicalTreatment.DoseStream(47, 52, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["DosingOption"]),
                                    (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["TotalHardness"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetLSI"]), out dose, 5);

                    WinflowsData.Dosing.Rows.Find(5)["FlowRateKGPS"] = dose;
                }
                else
                {
                    StreamsHelper.CopyStream(47, 52, false);
                }
            }
            else
            {
                ChemicalTreatment.DoseStream(31, 32, 0, 0, 0, 0, 0, 0, out dose, 5);
                StreamsHelper.CopyStream(46, 49, false);
                StreamsHelper.CopyStream(47, 52, false);
            }

            // EDI and the pass-through copies run again on the dosed product streams.
            if (FlowsheetData.isEDI == true)
            {
                if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 32)
                {
                    CalcsHelper.CalculateEDI(WinflowsData.EDI, 32);
                }
                else
                {
                    StreamsHelper.CopyStream(32, 44);
                }
                if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 46)
                {
                    CalcsHelper.CalculateEDI(WinflowsData.EDI, 49);
                }
                else
                {
                    StreamsHelper.CopyStream(49, 50);
                }
                if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 47)
                {
                    CalcsHelper.CalculateEDI(WinflowsData.EDI, 52);
                }
                else
                {
                    StreamsHelper.CopyStream(52, 53);
                }
            }
            else
            {
                StreamsHelper.CopyStream(32, 44);
                StreamsHelper.CopyStream(49, 50);
                StreamsHelper.CopyStream(52, 53);
            }

            StreamsHelper.MixStream(44, 1, 33);
            // 43 still holds the loop's mix of 18 and 28, so it is zeroed before collecting
            // rejects 10 and 19.
            StreamsHelper.ZeroStream(43);
            StreamsHelper.MixStream(10, 19, 43);
            
            PumpDataVerification();

            if (FlowsheetData.isERI == true)
            {
                CalcsHelper.CalculateWorkExchanger(WinflowsData.WorkExchanger);
            }

            if (FlowsheetData.isTurbo == true)
            {
                CalcsHelper.CalculateTurbo(WinflowsData.PressureExchanger);
            }

            // With ERI, 43 is rebuilt from 38 and 19 after the work exchanger has run again.
            if (FlowsheetData.isERI == true)
            {
                StreamsHelper.ZeroStream(43);
                StreamsHelper.MixStream(38, 19, 43);
            }
            // 34 = collected rejects 43 plus pass 3 reject 29.
            StreamsHelper.MixStream(43, 29, 34);
            
            if (Globals.streams.Count > 1)
            {
                MixFinalStream();
                if (FlowsheetData.isProduct1Dose == true)
                {
                    if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 55)
                    {
                        WinflowsData.Dosing.Rows.Find(6)["AddedKGPCM"] = ChemicalTreatment.DoseStream(55, 56, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["DosingOption"]),
                                       (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["TotalHardness"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetLSI"]), out dose, 6);
                        WinflowsData.Dosing.Rows.Find(6)["FlowRateKGPS"] = dose;
                    }
                    else
                    {
                        ChemicalTreatment.DoseStream(55, 56, 0, 0, 0, 0, 0, 0, out dose, 6);
                    }
                }
                else
                {
                    ChemicalTreatment.DoseStream(55, 56, 0, 0, 0, 0, 0, 0, out dose, 6);
                }

                if (FlowsheetData.isProductDose == true)
                {
                    if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 55)
                    {
                        WinflowsData.Dosing.Rows.Find(5)["AddedKGPCM"] = ChemicalTreatment.DoseStream(56, 57, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["DosingOption"]),
                                       (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["TotalHardness"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetLSI"]), out dose, 5);
                        WinflowsData.Dosing.Rows.Find(5)["FlowRateKGPS"] = dose;
                    }
                    else
                    {
                        ChemicalTreatment.DoseStream(56, 57, 0, 0, 0, 0, 0, 0, out dose, 5);
                    }
                }
                else
                {
                    ChemicalTreatment.DoseStream(56, 57, 0, 0, 0, 0, 0, 0, out dose, 5);
                }
            }
        }
        /// <summary>
        /// Function that performs the Calculation for Three Pass Intersage.
        /// </summary>
        public static void CalculateThreePassInter(BackgroundWorker worker)
        {
            // Runs the three-pass flowsheet whose Recycle5 returns to the second pass feed. A
            // Recycle5 loop wraps passes 2 and 3 and compares 41 with 45 = 28 + 16. The outer loop
            // compares 39 with 40 = 18 + 7 using WegsteinM. The converged flag is shared by the
            // ERI, Recycle5 and outer loops, each setting it before its own test.
            bool converged = false;
            bool convRO = true;
            bool convRO1 = false;
            bool convRO2 = true;
            bool convRO3 = true;

            Wegstein wegiter0 = new Wegstein();
            Wegstein wegiter1 = new Wegstein();
            Wegstein wegiter2 = new Wegstein();
            Wegstein wegiterERI = new Wegstein();

            worker.ReportProgress(1);
            InitStreams();

            double dose = 0;

            float[] flowRates = new float[43];
            // Unknowns from the 43-equation balance, built with recycleToFeed false, so Recycle5
            // enters the pass 2 feed equation.
            flowRates = CalculateThreePassInterFlows();

            float setPressure = 0f;

            worker.ReportProgress(2);

            WinflowsData.ROData.Rows.Find(1)["FeedStreamID"] = Convert.ToInt32(6);
            WinflowsData.ROData.Rows.Find(1)["PermStreamID"] = Convert.ToInt32(9);
            WinflowsData.ROData.Rows.Find(1)["ConcStreamID"] = Convert.ToInt32(8);
           
            WinflowsData.ROData.Rows.Find(2)["FeedStreamID"] = Convert.ToInt32(14);
            WinflowsData.ROData.Rows.Find(2)["PermStreamID"] = Convert.ToInt32(20);
            WinflowsData.ROData.Rows.Find(2)["ConcStreamID"] = Convert.ToInt32(15);

            WinflowsData.ROData.Rows.Find(3)["FeedStreamID"] = Convert.ToInt32(24);
            WinflowsData.ROData.Rows.Find(3)["PermStreamID"] = Convert.ToInt32(30);
            WinflowsData.ROData.Rows.Find(3)["ConcStreamID"] = Convert.ToInt32(25);
            
            WinflowsData.streams[0].Flow = flowRates[0];
            WinflowsData.streams[1].Flow = flowRates[1];
            WinflowsData.streams[2].Flow = flowRates[2];
            WinflowsData.streams[3].Flow = flowRates[3];
            WinflowsData.streams[4].Flow = flowRates[4];
            WinflowsData.streams[5].Flow = flowRates[5];
            WinflowsData.streams[6].Flow = flowRates[6];
            WinflowsData.streams[7].Flow = flowRates[7];
            WinflowsData.streams[9].Flow = flowRates[10];
            WinflowsData.streams[8].Flow = flowRates[8];
            WinflowsData.streams[11].Flow = flowRates[14];
            WinflowsData.streams[13].Flow = flowRates[15];
            WinflowsData.streams[14].Flow = flowRates[16];
            WinflowsData.streams[20].Flow = flowRates[20];
            WinflowsData.streams[21].Flow = flowRates[24];
            WinflowsData.streams[23].Flow = flowRates[25];
            WinflowsData.streams[15].Flow = flowRates[18];
            WinflowsData.streams[17].Flow = flowRates[34];
            WinflowsData.streams[16].Flow = flowRates[17];
            WinflowsData.streams[10].Flow = flowRates[33];
            WinflowsData.streams[18].Flow = flowRates[35];
            WinflowsData.streams[19].Flow = flowRates[36];
            WinflowsData.streams[24].Flow = flowRates[26];
            WinflowsData.streams[30].Flow = flowRates[29];
            WinflowsData.streams[25].Flow = flowRates[28];
            WinflowsData.streams[31].Flow = flowRates[30];
            WinflowsData.streams[32].Flow = flowRates[31];
            WinflowsData.streams[33].Flow = flowRates[41];
            WinflowsData.streams[26].Flow = flowRates[27];
            WinflowsData.streams[27].Flow = flowRates[38];
            WinflowsData.streams[28].Flow = flowRates[39];
            WinflowsData.streams[29].Flow = flowRates[40];
            WinflowsData.streams[34].Flow = flowRates[42];

            if (FlowsheetData.isCF == true)
            {
                Globals.CFflowRates = flowRates;
                GetCFData();
            }

            ProcessStreamsTillROFeed();
            RODataHelper.InitROData();
            
            worker.ReportProgress(4);

            wegiter0.WegIterations = 1;

            Wegstein wegintern1 = new Wegstein();

            WinflowsData.streams[39].Flow = flowRates[7];
            WinflowsData.streams[39].Temperature = Globals.Temperature;
            FirstRecycleGuess(0, 5, 39);
            // With ERI this variant seeds and converges stream 43 rather than 45, so 43 is zeroed
            // again before it collects the rejects at the end.
            if (FlowsheetData.isERI == true)
            {
                WinflowsData.streams[43].Flow = flowRates[7];
                WinflowsData.streams[43].Temperature = Globals.Temperature;
                FirstRecycleGuess(0, 5, 43);
            }

            if (AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) > 0)
            {
                WinflowsData.streams[39].Flow = flowRates[7] + flowRates[35];
            }

            if (AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) > 0)
            {
                WinflowsData.streams[41].Flow = flowRates[17];
                WinflowsData.streams[41].Temperature = Globals.Temperature;
                FirstRecycleGuess(1, 13, 41);
            }
            // With Recycle5, the flow of 41 becomes unknown 17 plus unknown 39; its ions keep the
            // estimate made with Recycle2, or none when Recycle2 is off.
            if (AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle5"]) > 0)
            {
                WinflowsData.streams[41].Flow = flowRates[17] + flowRates[39];
            }
            if (AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle4"]) > 0)
            {
                WinflowsData.streams[42].Flow = flowRates[27];
                WinflowsData.streams[42].Temperature = Globals.Temperature;
                FirstRecycleGuess(2, 23, 42);
            }

            do
            {
                wegintern1.WegIterations = 1;
                do
                {
                    StreamsHelper.MixStream(5, 39, 6);
                    WinflowsData.streams[6].Temperature = AppUI.Utility.Utilities.GetValue(UnitHelper.ToIntTemp(Globals.RO1Temp, UnitHelper.TempUnit));

                    ArrayCalculation.CalcArray(0, ref convRO, ref setPressure, worker);

                    if ((FlowsheetData.isERI == true) || (FlowsheetData.isTurbo == true) || (FlowsheetData.isPelton == true))
                    {
                        if (FlowsheetData.isERI == true)
                        {
                            do
                            {
                                StreamsHelper.CopyStream(8, 43, false);
                                CalcsHelper.CalculateWorkExchanger(WinflowsData.WorkExchanger);
                                ArrayCalculation.CalcArray(0, ref convRO, ref setPressure, worker);
                                converged = wegiterERI.RecycleConvergence(43, 8);
                            } while (converged != true);
                        }

                        if ((FlowsheetData.isTurbo == true) && (Globals.TurboOnStage > 1))
                        {
                            int i = 0;
                            int amt = 50;

                            do
                            {
                                StreamsHelper.CopyStream(8, 43, false);
                                CalcsHelper.CalculateTurbo(WinflowsData.PressureExchanger);
                                ArrayCalculation.CalcArray(0, ref convRO, ref setPressure, worker);
                                i++;
                            } while (i < amt);
                        }
                        else if ((FlowsheetData.isTurbo == true) && (Globals.TurboOnStage == 1))
                        {
                            CalcsHelper.CalculateTurbo(WinflowsData.PressureExchanger);
                        }

                        if (FlowsheetData.isPelton == true)
                        {
                            CalcsHelper.CalculatePelton(WinflowsData.PeltonWheel);
                        }

                        convRO1 = true;
                    }
                    else if ((AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) > 0) || (AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"]) == 0.00))
                    {
                        break;
                    }
                    else
                    {
                        convRO1 = wegintern1.RecycleConvergence(39, 7);
                    }
                } while (convRO1 == false);

                if (AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"]) > 0.00f)
                {
                    StreamsHelper.SplitStream(8, 7, 10, Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]), AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"]));
                }
                else
                {
                    StreamsHelper.SplitStream(8, 7, 10, true, 0);
                }

               if (Globals.boolBadCalc == true)
                {
                    break;
                }

                if (FlowsheetData.isInterStripper == true)
                {
                    ChemicalTreatment.StripStream(9, 11, 2, Convert.ToDouble(WinflowsData.Stripping.Rows.Find(2)["CO2Concentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(2)["H2SConcentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(2)["NH3Concentration"]));
                }
                else
                {
                    ChemicalTreatment.StripStream(9, 11, 2, 0.00, 0.00, 0.00);
                }

                if (FlowsheetData.isInterDose == true)
                {
                    WinflowsData.Dosing.Rows.Find(3)["AddedKGPCM"] = ChemicalTreatment.DoseStream(11, 13, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(3)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(3)["DosingOption"]),
                                     (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(3)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(3)["TotalHardness"]),
                                     (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(3)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(3)["targetLSI"]), out dose, 3);

                    WinflowsData.Dosing.Rows.Find(3)["FlowRateKGPS"] = dose;
                }
                else
                {
                    ChemicalTreatment.DoseStream(11, 13, 0, 0, 0, 0, 0, 0, out dose, 3);
                }

                // A fresh Wegstein object is made on each outer pass, so the Recycle5 history
                // starts over whenever the outer loop repeats.
                Wegstein wegiterRecycle5 = new Wegstein();
                wegiterRecycle5.WegIterations = 1;

                do
                {
                    wegiter1.WegIterations = 1;

                    do
                    {
                        StreamsHelper.MixStream(13, 41, 14);
                        WinflowsData.streams[14].Temperature = AppUI.Utility.Utilities.GetValue(UnitHelper.ToIntTemp(Globals.RO2Temp, UnitHelper.TempUnit));

                        ArrayCalculation.CalcArray(1, ref convRO, ref setPressure, worker);

                        if (AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) > 0.00f)
                        {
                            StreamsHelper.SplitStream(15, 16, 17, Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]), AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]));
                        }
                        else
                        {
                            StreamsHelper.SplitStream(15, 16, 17, true, 0);
                        }

                        // Stops after one run when Recycle5 is set, since 41 is then converged by
                        // the Recycle5 loop. It also stops when Recycle2 is off or the run failed.
                        if ((AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle5"]) > 0.00) || (Globals.boolBadCalc == true) || (AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) <= 0.00) || (Globals.boolBadCalc == true))
                        {
                            break;
                        }
                        else
                        {
                            convRO2 = wegiter1.RecycleConvergence(41, 16);
                        }

                    } while (convRO2 != true);

                    // A bad result ends the Recycle5 loop; the check after it ends the outer loop
                    // too.
                    if (Globals.boolBadCalc == true)
                    {
                        break;
                    }

                    if (AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) > 0.00f)
                    {
                        StreamsHelper.SplitStream(17, 18, 19, Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]), AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]));
                    }
                    else
                    {
                        StreamsHelper.SplitStream(17, 18, 19, true, 0);
                    }

                    if (FlowsheetData.isPreProductStripper == true)
                    {
                        ChemicalTreatment.StripStream(20, 21, 3, Convert.ToDouble(WinflowsData.Stripping.Rows.Find(3)["CO2Concentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(3)["H2SConcentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(3)["NH3Concentration"]));
                    }
                    else
                    {
                        ChemicalTreatment.StripStream(20, 21, 3, 0.00, 0.00, 0.00);
                    }
                    if (FlowsheetData.isPreProductDose == true)
                    {
                        WinflowsData.Dosing.Rows.Find(4)["AddedKGPCM"] = ChemicalTreatment.DoseStream(21, 23, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(4)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(4)["DosingOption"]),
                                         (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(4)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(4)["TotalHardness"]),
                                         (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(4)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(4)["targetLSI"]), out dose, 4);

                        WinflowsData.Dosing.Rows.Find(4)["FlowRateKGPS"] = dose;
                    }
                    else
                    {
                        ChemicalTreatment.DoseStream(21, 23, 0, 0, 0, 0, 0, 0, out dose, 4);
                    }

                    wegiter2.WegIterations = 1;

                    do
                    {
                        StreamsHelper.MixStream(23, 42, 24);
                        WinflowsData.streams[24].Temperature = AppUI.Utility.Utilities.GetValue(UnitHelper.ToIntTemp(Globals.RO3Temp, UnitHelper.TempUnit));

                        ArrayCalculation.CalcArray(2, ref convRO, ref setPressure, worker);

                        if (AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle4"]) > 0.00f)
                        {
                            StreamsHelper.SplitStream(25, 26, 27, Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]), AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle4"]));
                        }
                        else
                        {
                            StreamsHelper.SplitStream(25, 26, 27, true, 0);
                        }

                        if ((AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle4"]) <= 0.00) || (Globals.boolBadCalc == true))
                        {
                            break;
                        }
                        else
                        {
                            convRO3 = wegiter2.RecycleConvergence(42, 26);
                        }

                    } while (convRO3 != true);

                    if (AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle5"]) > 0.00f)
                    {
                        StreamsHelper.SplitStream(27, 28, 29, Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]), AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle5"]));
                    }
                    else
                    {
                        StreamsHelper.SplitStream(27, 28, 29, true, 0);
                    }

                    // 45 = 28 + 16 is all flow returning to the pass 2 feed, compared with 41 when
                    // Recycle5 is set.
                    StreamsHelper.MixStream(28, 16, 45);

                    if (AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle5"]) > 0.00)
                    {
                        converged = wegiterRecycle5.RecycleConvergence(41, 45);
                    }
                    else
                    {
                        converged = true;
                    }
                } while (converged == false);

                // 40 = 18 + 7 is the feed recycle. Stream 28 is not part of it in this variant.
                StreamsHelper.MixStream(18, 7, 40);

                if (Globals.boolBadCalc == true)
                {
                    break;
                }

                // The outer loop uses WegsteinM, not RecycleConvergence, to compare 39 with 40.
                if ((AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) > 0.00))
                {
                    converged = wegiter0.WegsteinM(39, 40);
                }
                else
                {
                    converged = true;
                }

                convRO = false;

                int stage;
                float backPress;

                // Back pressures are copied down the passes as in the feed variant.
                if (FlowsheetData.isInterPump == false)
                {
                    stage = RODataHelper.GetRONumBanks(RODataHelper.roData[0]);

                    backPress = RODataHelper.GetROStageFeedPress(RODataHelper.roData[1], 0);

                    for (int j = 0; j < stage; j++)
                    {
                        RODataHelper.SetROStageBackPress(ref RODataHelper.roData[0], j, backPress);

                        WinflowsData.ROElementData.Rows.Find(new object[2] { 1, j + 1 })["BackPressure"] = backPress;
                    }
                }

                if (FlowsheetData.isPreProductPump == false)
                {
                    stage = RODataHelper.GetRONumBanks(RODataHelper.roData[1]);
                    backPress = RODataHelper.GetROStageFeedPress(RODataHelper.roData[2], 0);

                    for (int j = 0; j < stage; j++)
                    {
                        RODataHelper.SetROStageBackPress(ref RODataHelper.roData[1], j, backPress);

                        WinflowsData.ROElementData.Rows.Find(new object[2] { 2, j + 1 })["BackPressure"] = backPress;
                    }
                }
            } while (converged == false);

            if (FlowsheetData.isProduct1Dose == true)
            {
                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 32)
                {
                    WinflowsData.Dosing.Rows.Find(6)["AddedKGPCM"] = ChemicalTreatment.DoseStream(30, 32, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["DosingOption"]),
                                    (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["TotalHardness"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetLSI"]), out dose, 6);

                    WinflowsData.Dosing.Rows.Find(6)["FlowRateKGPS"] = dose;
                }
                else
                {
                    ChemicalTreatment.DoseStream(30, 32, 0, 0, 0, 0, 0, 0, out dose, 6);
                }
                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 46)
                {
                    WinflowsData.Dosing.Rows.Find(6)["AddedKGPCM"] = ChemicalTreatment.DoseStream(46, 49, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["DosingOption"]),
                                    (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["TotalHardness"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetLSI"]), out dose, 6);

                    WinflowsData.Dosing.Rows.Find(6)["FlowRateKGPS"] = dose;
                }
                else
                {
                    StreamsHelper.CopyStream(46, 49, false);
                }
                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 47)
                {
                    WinflowsData.Dosing.Rows.Find(6)["AddedKGPCM"] = ChemicalTreatment.DoseStream(47, 52, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["DosingOption"]),
                                   (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["TotalHardness"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetLSI"]), out dose, 6);

                    WinflowsData.Dosing.Rows.Find(6)["FlowRateKGPS"] = dose;
                }
                else
                {
                    StreamsHelper.CopyStream(47, 52, false);
                }
            }
            else
            {
                ChemicalTreatment.DoseStream(30, 32, 0, 0, 0, 0, 0, 0, out dose, 6);
                StreamsHelper.CopyStream(46, 49, false);
                StreamsHelper.CopyStream(47, 52, false);
            }

            if (FlowsheetData.isProductStripper == true)
            {
                ChemicalTreatment.StripStream(32, 31, 4, Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["CO2Concentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["H2SConcentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["NH3Concentration"]));
            }
            else
            {
                ChemicalTreatment.StripStream(32, 31, 4, 0.00, 0.00, 0.00);
            }

            if (FlowsheetData.isProductDose == true)
            {
                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 32)
                {
                    WinflowsData.Dosing.Rows.Find(5)["AddedKGPCM"] = ChemicalTreatment.DoseStream(31, 32, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["DosingOption"]),
                                    (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["TotalHardness"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetLSI"]), out dose, 5);

                    WinflowsData.Dosing.Rows.Find(5)["FlowRateKGPS"] = dose;
                }
                else
                {
                    ChemicalTreatment.DoseStream(31, 32, 0, 0, 0, 0, 0, 0, out dose, 5);
                }
                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 46)
                {
                    WinflowsData.Dosing.Rows.Find(5)["AddedKGPCM"] = ChemicalTreatment.DoseStream(46, 49, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["DosingOption"]),
                                     (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["TotalHardness"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetLSI"]), out dose, 5);

                    WinflowsData.Dosing.Rows.Find(5)["FlowRateKGPS"] = dose;
                }
                else
                {
                    StreamsHelper.CopyStream(46, 49, false);
                }
                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 47)
                {
                    WinflowsData.Dosing.Rows.Find(5)["AddedKGPCM"] = ChemicalTreatment.DoseStream(47, 52, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["DosingOption"]),
                                    (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["TotalHardness"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetLSI"]), out dose, 5);

                    WinflowsData.Dosing.Rows.Find(5)["FlowRateKGPS"] = dose;
                }
                else
                {
                    StreamsHelper.CopyStream(47, 52, false);
                }
            }
            else
            {
                ChemicalTreatment.DoseStream(31, 32, 0, 0, 0, 0, 0, 0, out dose, 5);
                StreamsHelper.CopyStream(46, 49, false);
                StreamsHelper.CopyStream(47, 52, false);
            }

            if (FlowsheetData.isEDI == true)
            {
                if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 32)
                {
                    CalcsHelper.CalculateEDI(WinflowsData.EDI, 32);
                }
                else
                {
                    StreamsHelper.CopyStream(32, 44);
                }
                if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 46)
                {
                    CalcsHelper.CalculateEDI(WinflowsData.EDI, 49);
                }
                else
                {
                    StreamsHelper.CopyStream(49, 50);
                }
                if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 47)
                {
                    CalcsHelper.CalculateEDI(WinflowsData.EDI, 52);
                }
                else
                {
                    StreamsHelper.CopyStream(52, 53);
                }
            }
            else
            {
                StreamsHelper.CopyStream(32, 44);
                StreamsHelper.CopyStream(49, 50);
                StreamsHelper.CopyStream(52, 53);
            }

            // The final mixes match the feed variant: 33 from 44 and bypass 1, 43 from rejects 10
            // and 19 (or 38 and 19 with ERI), and 34 from 43 and 29.
            StreamsHelper.MixStream(44, 1, 33);
            StreamsHelper.ZeroStream(43);
            StreamsHelper.MixStream(10, 19, 43);
            
            PumpDataVerification();

            if (FlowsheetData.isERI == true)
            {
                CalcsHelper.CalculateWorkExchanger(WinflowsData.WorkExchanger);
            }

            if (FlowsheetData.isTurbo == true)
            {
                CalcsHelper.CalculateTurbo(WinflowsData.PressureExchanger);
            }

            if (FlowsheetData.isERI == true)
            {
                StreamsHelper.ZeroStream(43);
                StreamsHelper.MixStream(38, 19, 43);
            }
            StreamsHelper.MixStream(43, 29, 34);
           
            if (Globals.streams.Count > 1)
            {
                MixFinalStream();
                if (FlowsheetData.isProduct1Dose == true)
                {
                    if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 55)
                    {
                        WinflowsData.Dosing.Rows.Find(6)["AddedKGPCM"] = ChemicalTreatment.DoseStream(55, 56, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["DosingOption"]),
                                       (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["TotalHardness"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetLSI"]), out dose, 6);
                        WinflowsData.Dosing.Rows.Find(6)["FlowRateKGPS"] = dose;
                    }
                    else
                    {
                        ChemicalTreatment.DoseStream(55, 56, 0, 0, 0, 0, 0, 0, out dose, 6);
                    }
                }
                else
                {
                    ChemicalTreatment.DoseStream(55, 56, 0, 0, 0, 0, 0, 0, out dose, 6);
                }

                if (FlowsheetData.isProductDose == true)
                {
                    if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 55)
                    {
                        WinflowsData.Dosing.Rows.Find(5)["AddedKGPCM"] = ChemicalTreatment.DoseStream(56, 57, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["DosingOption"]),
                                       (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["TotalHardness"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetLSI"]), out dose, 5);
                        WinflowsData.Dosing.Rows.Find(5)["FlowRateKGPS"] = dose;
                    }
                    else
                    {
                        ChemicalTreatment.DoseStream(56, 57, 0, 0, 0, 0, 0, 0, out dose, 5);
                    }
                }
                else
                {
                    ChemicalTreatment.DoseStream(56, 57, 0, 0, 0, 0, 0, 0, out dose, 5);
                }
            }
        }

        /// <summary>
        /// Processes the feed streams up to the RO feed: bypass split, pre dosing,
        /// stripping and after dosing.
        /// </summary>
        private static void ProcessStreamsTillROFeed()
        {
            // Treats the raw feed up to the first RO feed in this order: bypass split, pre-dose,
            // stripper, after-dose. Streams 0 to 5 and Dosing rows 1 and 2 are written.
            double dose = 0;

            // Empties recycle and collector streams 39 to 43, so callers must seed recycles only
            // after this call.
            StreamsHelper.ZeroStream(39);
            StreamsHelper.ZeroStream(40);
            StreamsHelper.ZeroStream(41);
            StreamsHelper.ZeroStream(42);
            StreamsHelper.ZeroStream(43);

            // Stream 0 is split into bypass 1 and stream 2. The Bypass value is a percent or a
            // flow according to isByPassPercent: 10 percent of a 100 feed sends 10 to stream 1 and
            // 90 on.
            if (FlowsheetData.isFeedByPass == true)
            {
                StreamsHelper.SplitStream(0, 1, 2, Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isByPassPercent"]), AppUI.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Bypass"]));
            }
            else
            {
                StreamsHelper.SplitStream(0, 1, 2, true, 0);
            }

            // Pre-dose writes 3 from 2 with Dosing row 1, or runs undosed.
            if (FlowsheetData.isFeedPreDose == true)
            {
                WinflowsData.Dosing.Rows.Find(1)["AddedKGPCM"] = ChemicalTreatment.DoseStream(2, 3, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(1)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(1)["DosingOption"]),
                                 (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(1)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(1)["TotalHardness"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(1)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(1)["targetLSI"]), out dose, 1);
                WinflowsData.Dosing.Rows.Find(1)["FlowRateKGPS"] = dose;
            }
            else
            {
                ChemicalTreatment.DoseStream(2, 3, 0, 0, 0, 0, 0, 0, out dose, 1);
            }

            // The feed stripper writes 4 from 3 with Stripping row 1, or runs with zero
            // concentrations.
            if (FlowsheetData.isFeedStripper == true)
            {
                ChemicalTreatment.StripStream(3, 4, 1, Convert.ToDouble(WinflowsData.Stripping.Rows.Find(1)["CO2Concentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(1)["H2SConcentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(1)["NH3Concentration"]));
            }
            else
            {
                ChemicalTreatment.StripStream(3, 4, 1, 0.00, 0.00, 0.00);
            }

            // After-dose writes 5, the stream mixed with recycle 39 into RO feed 6, from 4 with
            // Dosing row 2.
            if (FlowsheetData.isFeedAfterDose == true)
            {
                WinflowsData.Dosing.Rows.Find(2)["FlowRateKGPS"] = dose;
                WinflowsData.Dosing.Rows.Find(2)["AddedKGPCM"] = ChemicalTreatment.DoseStream(4, 5, (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(2)["chemicalid"]), (int)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(2)["DosingOption"]),
                                 (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(2)["targetpH"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(2)["TotalHardness"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(2)["targetAlkalinity"]), (float)AppUI.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(2)["targetLSI"]), out dose, 2);
                WinflowsData.Dosing.Rows.Find(2)["FlowRateKGPS"] = dose;
            }
            else
            {
                ChemicalTreatment.DoseStream(4, 5, 0, 0, 0, 0, 0, 0, out dose, 2);
            }
        }

        /// <summary>
        /// Adds the default flow specification row when none exists.
        /// </summary>
        private static void EnsureFlowSpecification()
        {
            // Adds one FlowSpecification row with fixed default values when the table is empty, so
            // every flow solver can read Rows[0].
            if (WinflowsData.FlowSpecification.Rows.Count == 0)
            {
                WinflowsData.FlowSpecification.Rows.Add(0, 0, 0, 0, 0, false, 0, true, 75, 75, 75, 0, 100, 0, 100);
            }
        }

        /// <summary>
        /// Solves the mass balance of the Single Stage flowsheet.
        /// </summary>
        public static float[] CalculateSingleStageFlows()
        {
            // Builds and solves 19 linear equations, one unknown per flow. Zero rows in flowRates
            // are the right-hand side, and only the recycle, bypass, split and specification rows
            // get values. The solved vector comes back in flowRates.
            float[] flowRates = new float[19];
            float[,] matrix = new float[19, 19];
            int[] index = new int[19];
            DataRow spec;
            DataRow roRow;
            float splitFlow = 0f;

            EnsureFlowSpecification();
            // Column names are read from the first specification row; the ROData row 1 SplitFlow
            // stays 0 when that row is missing.
            spec = WinflowsData.FlowSpecification.Rows[0];

            roRow = WinflowsData.ROData.Rows.Find(1);
            if (roRow != null)
            {
                splitFlow = AppUI.Utility.Utilities.GetValue(roRow["SplitFlow"]);
            }

            // Row 0: x0 = x1 + x2, so the feed splits into bypass and treated feed.
            matrix[0, 0] = 1f;
            matrix[0, 1] = -1f;
            matrix[0, 2] = -1f;
            // Rows 1 to 3 chain x2 = x3 = x4 = x5 through the dosing and stripping steps, which do
            // not change flow.
            matrix[1, 2] = 1f;
            matrix[1, 3] = -1f;
            matrix[2, 3] = 1f;
            matrix[2, 4] = -1f;
            matrix[3, 4] = 1f;
            matrix[3, 5] = -1f;
            // Row 4: x6 = x5 + x7, so the RO feed is treated feed plus recycle.
            matrix[4, 5] = 1f;
            matrix[4, 7] = 1f;
            matrix[4, 6] = -1f;
            // Row 5: x5 = x8 + x9. Row 6: x9 = Recovery1/100 × x5, so a recovery of 75 gives x9 =
            // 0.75·x5.
            matrix[5, 8] = 1f;
            matrix[5, 9] = 1f;
            matrix[5, 5] = -1f;
            matrix[6, 5] = AppUI.Utility.Utilities.GetValue(spec["Recovery1"]) / 100f;
            matrix[6, 9] = -1f;
            // Row 7: x9 = x10 + x11, so permeate splits into the main part and the split flow
            // part.
            matrix[7, 9] = 1f;
            matrix[7, 10] = -1f;
            matrix[7, 11] = -1f;
            // Rows 8 to 10: x10 = x14 = x15 = x16.
            matrix[8, 14] = 1f;
            matrix[8, 10] = -1f;
            matrix[9, 14] = 1f;
            matrix[9, 15] = -1f;
            matrix[10, 15] = 1f;
            matrix[10, 16] = -1f;
            // Row 11: x17 = x16 + x1, so the product is permeate plus bypass.
            matrix[11, 16] = 1f;
            matrix[11, 1] = 1f;
            matrix[11, 17] = -1f;
            // Rows 12 and 13: x11 = x12 = x13 along the split flow branch.
            matrix[12, 11] = 1f;
            matrix[12, 12] = -1f;
            matrix[13, 12] = 1f;
            matrix[13, 13] = -1f;
            // Row 14: x6 = x7 + x9 + x18, which fixes concentrate x18 as RO feed minus recycle
            // minus permeate.
            matrix[14, 7] = 1f;
            matrix[14, 18] = 1f;
            matrix[14, 6] = -1f;
            matrix[14, 9] = 1f;

            // Row 15: a flow recycle sets x7 = Recycle directly. A percent recycle gives x7 −
            // r/100·x8 = 0, so 10 percent makes x7 = 0.1·x8.
            matrix[15, 7] = 1f;
            if (Convert.ToBoolean(spec["isRecyclePercent"]) == false)
            {
                flowRates[15] = AppUI.Utility.Utilities.GetValue(spec["Recycle"]);
            }
            else
            {
                matrix[15, 8] = -AppUI.Utility.Utilities.GetValue(spec["Recycle"]) / 100f;
            }

            // Row 16 handles the bypass the same way against the feed x0.
            matrix[16, 1] = 1f;
            if (Convert.ToBoolean(spec["isByPassPercent"]) == false)
            {
                flowRates[16] = AppUI.Utility.Utilities.GetValue(spec["ByPass"]);
            }
            else
            {
                matrix[16, 0] = -AppUI.Utility.Utilities.GetValue(spec["ByPass"]) / 100f;
            }

            // Row 17 fixes x11 to the SplitFlow of ROData row 1.
            matrix[17, 11] = 1f;
            flowRates[17] = splitFlow;

            // Row 18 picks the one fixed flow: Flow Spec 1 fixes feed x0, 0 fixes product x17, and
            // any other value fixes concentrate x18. Example: feed 100, Recovery1 75, zero bypass,
            // recycle and split flow give x5 = 100, x9 = 75, x17 = 75 and x18 = 25.
            if (AppUI.Utility.Utilities.GetValue(spec["Flow Spec"]) == 1f)
            {
                matrix[18, 0] = 1f;
                flowRates[18] = AppUI.Utility.Utilities.GetValue(spec["Feed"]);
            }
            else if (AppUI.Utility.Utilities.GetValue(spec["Flow Spec"]) == 0f)
            {
                matrix[18, 17] = 1f;
                flowRates[18] = AppUI.Utility.Utilities.GetValue(spec["Product"]);
            }
            else
            {
                matrix[18, 18] = 1f;
                flowRates[18] = AppUI.Utility.Utilities.GetValue(spec["Concentrate"]);
            }

            // Factorise, then solve in place; flowRates goes in as the right-hand side and comes
            // out as the flows.
            LUDecomposition(ref matrix, ref index, 19);
            LUBackSubstitute(ref matrix, ref index, ref flowRates, 19);
            return flowRates;
        }

        /// <summary>
        /// Solves the mass balance of the Two Stage flowsheet.
        /// </summary>
        public static float[] CalculateTwoStageFlows()
        {
            // Builds and solves the 24-equation balance for two stages, in the same way as the
            // single stage one.
            float[] flowRates = new float[24];
            float[,] matrix = new float[24, 24];
            int[] index = new int[24];
            DataRow spec;
            DataRow roRow;
            float splitFlow = 0f;

            EnsureFlowSpecification();
            spec = WinflowsData.FlowSpecification.Rows[0];

            roRow = WinflowsData.ROData.Rows.Find(1);
            if (roRow != null)
            {
                splitFlow = AppUI.Utility.Utilities.GetValue(roRow["SplitFlow"]);
            }

            // Rows 0 to 6 repeat the single stage feed, split, recycle and recovery rows for array
            // 1.
            matrix[0, 0] = 1f;
            matrix[0, 1] = -1f;
            matrix[0, 2] = -1f;
            matrix[1, 2] = 1f;
            matrix[1, 3] = -1f;
            matrix[2, 3] = 1f;
            matrix[2, 4] = -1f;
            matrix[3, 4] = 1f;
            matrix[3, 5] = -1f;
            matrix[4, 5] = 1f;
            matrix[4, 7] = 1f;
            matrix[4, 6] = -1f;
            matrix[5, 8] = 1f;
            matrix[5, 9] = 1f;
            matrix[5, 5] = -1f;
            matrix[6, 5] = AppUI.Utility.Utilities.GetValue(spec["Recovery1"]) / 100f;
            matrix[6, 9] = -1f;
            // Row 7: x9 = x10 + x11. Rows 8 and 9: x14 = x15 = x16 for the interstage stream.
            matrix[7, 9] = -1f;
            matrix[7, 10] = 1f;
            matrix[7, 11] = 1f;
            matrix[8, 14] = -1f;
            matrix[8, 15] = 1f;
            matrix[9, 15] = -1f;
            matrix[9, 16] = 1f;
            // Row 10: x17 = Recovery2/100 × x16, the second array's permeate. Row 16 below gives
            // its concentrate x23 = x16 − x17.
            matrix[10, 16] = AppUI.Utility.Utilities.GetValue(spec["Recovery2"]) / 100f;
            matrix[10, 17] = -1f;
            // Row 11: x18 = x10 + x17, total permeate. Rows 12 to 14 chain it to x21, and row 15
            // makes product x22 = x1 + x21.
            matrix[11, 18] = 1f;
            matrix[11, 10] = -1f;
            matrix[11, 17] = -1f;
            matrix[12, 18] = -1f;
            matrix[12, 19] = 1f;
            matrix[13, 19] = -1f;
            matrix[13, 20] = 1f;
            matrix[14, 20] = -1f;
            matrix[14, 21] = 1f;
            matrix[15, 1] = -1f;
            matrix[15, 21] = -1f;
            matrix[15, 22] = 1f;
            matrix[16, 16] = -1f;
            matrix[16, 17] = 1f;
            matrix[16, 23] = 1f;
            // Row 17: x6 = x14 + x7 + x9, so the interstage flow is RO feed minus recycle minus
            // first permeate. Rows 18 and 19 chain x11 = x12 = x13.
            matrix[17, 14] = 1f;
            matrix[17, 7] = 1f;
            matrix[17, 6] = -1f;
            matrix[17, 9] = 1f;
            matrix[18, 11] = 1f;
            matrix[18, 12] = -1f;
            matrix[19, 12] = -1f;
            matrix[19, 13] = 1f;

            // Rows 20 to 22 hold recycle, bypass and split flow as in the single stage balance.
            matrix[20, 7] = 1f;
            if (Convert.ToBoolean(spec["isRecyclePercent"]) == false)
            {
                flowRates[20] = AppUI.Utility.Utilities.GetValue(spec["Recycle"]);
            }
            else
            {
                matrix[20, 8] = -AppUI.Utility.Utilities.GetValue(spec["Recycle"]) / 100f;
            }

            matrix[21, 1] = 1f;
            if (Convert.ToBoolean(spec["isByPassPercent"]) == false)
            {
                flowRates[21] = AppUI.Utility.Utilities.GetValue(spec["ByPass"]);
            }
            else
            {
                matrix[21, 0] = -AppUI.Utility.Utilities.GetValue(spec["ByPass"]) / 100f;
            }

            matrix[22, 11] = 1f;
            flowRates[22] = splitFlow;

            // Row 23 fixes feed x0, product x22 or concentrate x23 according to Flow Spec.
            if (AppUI.Utility.Utilities.GetValue(spec["Flow Spec"]) == 1f)
            {
                matrix[23, 0] = 1f;
                flowRates[23] = AppUI.Utility.Utilities.GetValue(spec["Feed"]);
            }
            else if (AppUI.Utility.Utilities.GetValue(spec["Flow Spec"]) == 0f)
            {
                matrix[23, 22] = 1f;
                flowRates[23] = AppUI.Utility.Utilities.GetValue(spec["Product"]);
            }
            else
            {
                matrix[23, 23] = 1f;
                flowRates[23] = AppUI.Utility.Utilities.GetValue(spec["Concentrate"]);
            }

            LUDecomposition(ref matrix, ref index, 24);
            LUBackSubstitute(ref matrix, ref index, ref flowRates, 24);
            return flowRates;
        }

        /// <summary>
        /// Solves the mass balance of the Two Pass flowsheet.
        /// </summary>
        public static float[] CalculateTwoPassFlows()
        {
            // Builds and solves the 33-equation balance for two passes. The SplitFlow values of
            // ROData rows 1 and 2 fix the split unknowns x11 and x25.
            float[] flowRates = new float[33];
            float[,] matrix = new float[33, 33];
            int[] index = new int[33];
            DataRow spec;
            DataRow roRow;
            float splitFlow1 = 0f;
            float splitFlow2 = 0f;

            EnsureFlowSpecification();
            spec = WinflowsData.FlowSpecification.Rows[0];

            roRow = WinflowsData.ROData.Rows.Find(1);
            if (roRow != null)
            {
                splitFlow1 = AppUI.Utility.Utilities.GetValue(roRow["SplitFlow"]);
            }
            roRow = WinflowsData.ROData.Rows.Find(2);
            if (roRow != null)
            {
                splitFlow2 = AppUI.Utility.Utilities.GetValue(roRow["SplitFlow"]);
            }

            matrix[0, 0] = 1f;
            matrix[0, 1] = -1f;
            matrix[0, 2] = -1f;
            matrix[1, 2] = 1f;
            matrix[1, 3] = -1f;
            matrix[2, 3] = 1f;
            matrix[2, 4] = -1f;
            matrix[3, 4] = 1f;
            matrix[3, 5] = -1f;
            // Row 4: x6 = x5 + x7 + x20, so the feed takes both the pass 1 recycle and the
            // Recycle3 return. Rows 5 and 6: x5 = x8 + x9 with x9 = Recovery1/100 × x5.
            matrix[4, 5] = -1f;
            matrix[4, 7] = -1f;
            matrix[4, 6] = 1f;
            matrix[4, 20] = -1f;
            matrix[5, 8] = -1f;
            matrix[5, 9] = -1f;
            matrix[5, 5] = 1f;
            matrix[6, 5] = AppUI.Utility.Utilities.GetValue(spec["Recovery1"]) / 100f;
            matrix[6, 9] = -1f;
            // Rows 7 to 11 split pass 1 permeate x9 into x10 and x11, then chain x11 = x12 = x13
            // and x10 = x14 = x15.
            matrix[7, 9] = 1f;
            matrix[7, 10] = -1f;
            matrix[7, 11] = -1f;
            matrix[8, 11] = 1f;
            matrix[8, 12] = -1f;
            matrix[9, 12] = 1f;
            matrix[9, 13] = -1f;
            matrix[10, 10] = 1f;
            matrix[10, 14] = -1f;
            matrix[11, 14] = 1f;
            matrix[11, 15] = -1f;
            // Row 12: x16 = x15 + x17. Row 13: x15 = x18 + x23. Row 14: x23 = Recovery2/100 × x15.
            matrix[12, 16] = 1f;
            matrix[12, 17] = -1f;
            matrix[12, 15] = -1f;
            matrix[13, 15] = 1f;
            matrix[13, 18] = -1f;
            matrix[13, 23] = -1f;
            matrix[14, 15] = AppUI.Utility.Utilities.GetValue(spec["Recovery2"]) / 100f;
            matrix[14, 23] = -1f;
            // Row 15: x23 = x24 + x25. Rows 16 to 20 chain x25 = x26 = x27 and x24 = x28 = x29 =
            // x30. Row 21: product x31 = x1 + x30.
            matrix[15, 23] = 1f;
            matrix[15, 24] = -1f;
            matrix[15, 25] = -1f;
            matrix[16, 25] = 1f;
            matrix[16, 26] = -1f;
            matrix[17, 26] = 1f;
            matrix[17, 27] = -1f;
            matrix[18, 24] = 1f;
            matrix[18, 28] = -1f;
            matrix[19, 28] = 1f;
            matrix[19, 29] = -1f;
            matrix[20, 29] = 1f;
            matrix[20, 30] = -1f;
            matrix[21, 1] = -1f;
            matrix[21, 30] = -1f;
            matrix[21, 31] = 1f;
            // Rows 22 to 25 close the loops: x6 = x9 + x7 + x21, x16 = x23 + x17 + x19, x19 = x22
            // + x20, and reject x32 = x21 + x22.
            matrix[22, 6] = 1f;
            matrix[22, 9] = -1f;
            matrix[22, 7] = -1f;
            matrix[22, 21] = -1f;
            matrix[23, 16] = 1f;
            matrix[23, 23] = -1f;
            matrix[23, 17] = -1f;
            matrix[23, 19] = -1f;
            matrix[24, 19] = 1f;
            matrix[24, 22] = -1f;
            matrix[24, 20] = -1f;
            matrix[25, 21] = -1f;
            matrix[25, 22] = -1f;
            matrix[25, 32] = 1f;

            // Rows 26 to 28 set the three recycles, x7 against x8, x17 against x18, and x20
            // against x19. All three follow the single isRecyclePercent flag, so they are either
            // all percents or all flows.
            matrix[26, 7] = 1f;
            if (Convert.ToBoolean(spec["isRecyclePercent"]) == false)
            {
                flowRates[26] = AppUI.Utility.Utilities.GetValue(spec["Recycle"]);
            }
            else
            {
                matrix[26, 8] = -AppUI.Utility.Utilities.GetValue(spec["Recycle"]) / 100f;
            }

            matrix[27, 17] = 1f;
            if (Convert.ToBoolean(spec["isRecyclePercent"]) == false)
            {
                flowRates[27] = AppUI.Utility.Utilities.GetValue(spec["Recycle2"]);
            }
            else
            {
                matrix[27, 18] = -AppUI.Utility.Utilities.GetValue(spec["Recycle2"]) / 100f;
            }

            matrix[28, 20] = 1f;
            if (Convert.ToBoolean(spec["isRecyclePercent"]) == false)
            {
                flowRates[28] = AppUI.Utility.Utilities.GetValue(spec["Recycle3"]);
            }
            else
            {
                matrix[28, 19] = -AppUI.Utility.Utilities.GetValue(spec["Recycle3"]) / 100f;
            }

            matrix[29, 1] = 1f;
            if (Convert.ToBoolean(spec["isByPassPercent"]) == false)
            {
                flowRates[29] = AppUI.Utility.Utilities.GetValue(spec["ByPass"]);
            }
            else
            {
                matrix[29, 0] = -AppUI.Utility.Utilities.GetValue(spec["ByPass"]) / 100f;
            }

            matrix[30, 11] = 1f;
            flowRates[30] = splitFlow1;
            matrix[31, 25] = 1f;
            flowRates[31] = splitFlow2;

            // Row 32 fixes feed x0, product x31 or reject x32 according to Flow Spec.
            if (AppUI.Utility.Utilities.GetValue(spec["Flow Spec"]) == 1f)
            {
                matrix[32, 0] = 1f;
                flowRates[32] = AppUI.Utility.Utilities.GetValue(spec["Feed"]);
            }
            else if (AppUI.Utility.Utilities.GetValue(spec["Flow Spec"]) == 0f)
            {
                matrix[32, 31] = 1f;
                flowRates[32] = AppUI.Utility.Utilities.GetValue(spec["Product"]);
            }
            else
            {
                matrix[32, 32] = 1f;
                flowRates[32] = AppUI.Utility.Utilities.GetValue(spec["Concentrate"]);
            }

            LUDecomposition(ref matrix, ref index, 33);
            LUBackSubstitute(ref matrix, ref index, ref flowRates, 33);
            return flowRates;
        }

        /// <summary>
        /// Solves the mass balance of the Three Pass flowsheet with the recycle to the feed.
        /// </summary>
        public static float[] CalculateThreePassFeedFlows()
        {
            // Same balance with the Recycle5 unknown x39 added to the feed equation.
            return CalculateThreePassFlows(true);
        }

        /// <summary>
        /// Solves the mass balance of the Three Pass flowsheet with the recycle to the interstage.
        /// </summary>
        public static float[] CalculateThreePassInterFlows()
        {
            // Same balance with x39 added to the pass 2 feed equation.
            return CalculateThreePassFlows(false);
        }

        /// <summary>
        /// Mass balance shared by both Three Pass flowsheets; they differ only in
        /// where the third pass recycle re-enters.
        /// </summary>
        private static float[] CalculateThreePassFlows(bool recycleToFeed)
        {
            // Builds and solves the 43-equation three-pass balance. recycleToFeed decides only
            // whether Recycle5's unknown x39 enters the feed mix in row 4 or the pass 2 feed mix
            // in row 12.
            float[] flowRates = new float[43];
            float[,] matrix = new float[43, 43];
            int[] index = new int[43];
            DataRow spec;
            DataRow roRow;
            float splitFlow1 = 0f;
            float splitFlow2 = 0f;

            EnsureFlowSpecification();
            spec = WinflowsData.FlowSpecification.Rows[0];

            roRow = WinflowsData.ROData.Rows.Find(1);
            if (roRow != null)
            {
                splitFlow1 = AppUI.Utility.Utilities.GetValue(roRow["SplitFlow"]);
            }
            roRow = WinflowsData.ROData.Rows.Find(2);
            if (roRow != null)
            {
                splitFlow2 = AppUI.Utility.Utilities.GetValue(roRow["SplitFlow"]);
            }

            matrix[0, 0] = 1f;
            matrix[0, 1] = -1f;
            matrix[0, 2] = -1f;
            matrix[1, 2] = 1f;
            matrix[1, 3] = -1f;
            matrix[2, 3] = 1f;
            matrix[2, 4] = -1f;
            matrix[3, 4] = 1f;
            matrix[3, 5] = -1f;
            // Row 4: x6 = x5 + x7 + x35, plus x39 when the recycle returns to the feed. Rows 5 and
            // 6 give x5 = x8 + x9 with the first recovery.
            matrix[4, 5] = -1f;
            matrix[4, 7] = -1f;
            matrix[4, 6] = 1f;
            matrix[4, 35] = -1f;
            if (recycleToFeed)
            {
                matrix[4, 39] = -1f;
            }
            matrix[5, 8] = -1f;
            matrix[5, 9] = -1f;
            matrix[5, 5] = 1f;
            matrix[6, 5] = AppUI.Utility.Utilities.GetValue(spec["Recovery1"]) / 100f;
            matrix[6, 9] = -1f;
            matrix[7, 9] = 1f;
            matrix[7, 10] = -1f;
            matrix[7, 11] = -1f;
            matrix[8, 11] = 1f;
            matrix[8, 12] = -1f;
            matrix[9, 12] = 1f;
            matrix[9, 13] = -1f;
            matrix[10, 10] = 1f;
            matrix[10, 14] = -1f;
            matrix[11, 14] = 1f;
            matrix[11, 15] = -1f;
            // Row 12: x16 = x15 + x17, plus x39 for the interstage return. Rows 13 and 14: x15 =
            // x19 + x18 and x19 = Recovery2/100 × x15.
            matrix[12, 15] = -1f;
            matrix[12, 16] = 1f;
            matrix[12, 17] = -1f;
            if (!recycleToFeed)
            {
                matrix[12, 39] = -1f;
            }
            matrix[13, 15] = 1f;
            matrix[13, 19] = -1f;
            matrix[13, 18] = -1f;
            matrix[14, 15] = AppUI.Utility.Utilities.GetValue(spec["Recovery2"]) / 100f;
            matrix[14, 19] = -1f;
            // Rows 15 to 19 split pass 2 permeate into x20 and x21 and chain x21 = x22 = x23 and
            // x20 = x24 = x25.
            matrix[15, 19] = 1f;
            matrix[15, 20] = -1f;
            matrix[15, 21] = -1f;
            matrix[16, 21] = 1f;
            matrix[16, 22] = -1f;
            matrix[17, 22] = 1f;
            matrix[17, 23] = -1f;
            matrix[18, 20] = 1f;
            matrix[18, 24] = -1f;
            matrix[19, 24] = 1f;
            matrix[19, 25] = -1f;
            // Row 20: x26 = x25 + x27. Rows 21 and 22: x25 = x28 + x29 with x29 = Recovery3/100 ×
            // x25. Rows 23 to 25 chain x29 to x32, and row 26 makes product x41 = x1 + x32.
            matrix[20, 27] = -1f;
            matrix[20, 25] = -1f;
            matrix[20, 26] = 1f;
            matrix[21, 25] = 1f;
            matrix[21, 28] = -1f;
            matrix[21, 29] = -1f;
            matrix[22, 25] = AppUI.Utility.Utilities.GetValue(spec["Recovery3"]) / 100f;
            matrix[22, 29] = -1f;
            matrix[23, 29] = 1f;
            matrix[23, 30] = -1f;
            matrix[24, 30] = 1f;
            matrix[24, 31] = -1f;
            matrix[25, 31] = 1f;
            matrix[25, 32] = -1f;
            matrix[26, 41] = 1f;
            matrix[26, 1] = -1f;
            matrix[26, 32] = -1f;
            // Rows 27 to 33 close the loops. They set the three RO feeds, the splits x34 = x35 +
            // x36 and x38 = x39 + x40, and the rejects x37 = x33 + x36 and x42 = x37 + x40.
            matrix[27, 6] = 1f;
            matrix[27, 9] = -1f;
            matrix[27, 7] = -1f;
            matrix[27, 33] = -1f;
            matrix[28, 16] = 1f;
            matrix[28, 19] = -1f;
            matrix[28, 17] = -1f;
            matrix[28, 34] = -1f;
            matrix[29, 34] = 1f;
            matrix[29, 35] = -1f;
            matrix[29, 36] = -1f;
            matrix[30, 26] = 1f;
            matrix[30, 29] = -1f;
            matrix[30, 27] = -1f;
            matrix[30, 38] = -1f;
            matrix[31, 38] = 1f;
            matrix[31, 39] = -1f;
            matrix[31, 40] = -1f;
            matrix[32, 37] = 1f;
            matrix[32, 33] = -1f;
            matrix[32, 36] = -1f;
            matrix[33, 42] = 1f;
            matrix[33, 37] = -1f;
            matrix[33, 40] = -1f;

            // Rows 34 to 38 set Recycle to Recycle5 on x7, x17, x35, x27 and x39, each against its
            // source. With percents, Recycle3 = 20 gives x35 = 0.2·x34.
            matrix[34, 7] = 1f;
            if (Convert.ToBoolean(spec["isRecyclePercent"]) == false)
            {
                flowRates[34] = AppUI.Utility.Utilities.GetValue(spec["Recycle"]);
            }
            else
            {
                matrix[34, 8] = -AppUI.Utility.Utilities.GetValue(spec["Recycle"]) / 100f;
            }

            matrix[35, 17] = 1f;
            if (Convert.ToBoolean(spec["isRecyclePercent"]) == false)
            {
                flowRates[35] = AppUI.Utility.Utilities.GetValue(spec["Recycle2"]);
            }
            else
            {
                matrix[35, 18] = -AppUI.Utility.Utilities.GetValue(spec["Recycle2"]) / 100f;
            }

            matrix[36, 35] = 1f;
            if (Convert.ToBoolean(spec["isRecyclePercent"]) == false)
            {
                flowRates[36] = AppUI.Utility.Utilities.GetValue(spec["Recycle3"]);
            }
            else
            {
                matrix[36, 34] = -AppUI.Utility.Utilities.GetValue(spec["Recycle3"]) / 100f;
            }

            matrix[37, 27] = 1f;
            if (Convert.ToBoolean(spec["isRecyclePercent"]) == false)
            {
                flowRates[37] = AppUI.Utility.Utilities.GetValue(spec["Recycle4"]);
            }
            else
            {
                matrix[37, 28] = -AppUI.Utility.Utilities.GetValue(spec["Recycle4"]) / 100f;
            }

            matrix[38, 39] = 1f;
            if (Convert.ToBoolean(spec["isRecyclePercent"]) == false)
            {
                flowRates[38] = AppUI.Utility.Utilities.GetValue(spec["Recycle5"]);
            }
            else
            {
                matrix[38, 38] = -AppUI.Utility.Utilities.GetValue(spec["Recycle5"]) / 100f;
            }

            // Row 39 sets the bypass, and rows 40 and 41 fix x11 and x21 to the ROData rows 1 and
            // 2 split flows.
            matrix[39, 1] = 1f;
            if (Convert.ToBoolean(spec["isByPassPercent"]) == false)
            {
                flowRates[39] = AppUI.Utility.Utilities.GetValue(spec["ByPass"]);
            }
            else
            {
                matrix[39, 0] = -AppUI.Utility.Utilities.GetValue(spec["ByPass"]) / 100f;
            }

            matrix[40, 11] = 1f;
            flowRates[40] = splitFlow1;
            matrix[41, 21] = 1f;
            flowRates[41] = splitFlow2;

            // Row 42 fixes feed x0, product x41 or reject x42 according to Flow Spec.
            if (AppUI.Utility.Utilities.GetValue(spec["Flow Spec"]) == 1f)
            {
                matrix[42, 0] = 1f;
                flowRates[42] = AppUI.Utility.Utilities.GetValue(spec["Feed"]);
            }
            else if (AppUI.Utility.Utilities.GetValue(spec["Flow Spec"]) == 0f)
            {
                matrix[42, 41] = 1f;
                flowRates[42] = AppUI.Utility.Utilities.GetValue(spec["Product"]);
            }
            else
            {
                matrix[42, 42] = 1f;
                flowRates[42] = AppUI.Utility.Utilities.GetValue(spec["Concentrate"]);
            }

            LUDecomposition(ref matrix, ref index, 43);
            LUBackSubstitute(ref matrix, ref index, ref flowRates, 43);
            return flowRates;
        }

        /// <summary>
        /// LU decomposition of the coefficients matrix with implicit partial pivoting.
        /// The row permutation is stored in vector.
        /// </summary>
        public static void LUDecomposition(ref float[,] coefficientsMatrix, ref int[] vector, int size)
        {
            // Factorises the matrix in place into a lower part with unit diagonal, below the
            // diagonal, and an upper part, on and above it. Rows are chosen by scaled partial
            // pivoting. vector[j] records the row swapped into position j, which LUBackSubstitute
            // replays. Example: [[1,2],[3,4]] becomes rows [3,4] and [1/3, 0.667], with vector
            // [1,1].
            int i;
            int j;
            int k;
            int iMax = 0;
            float big;
            float sum;
            float temp;
            float[] scale = new float[MAXVALUES];

            // Each row's scale is 1 over its largest absolute entry, so pivots are compared
            // relative to their own row. For [[1,2],[3,4]] the scales are 0.5 and 0.25.
            for (i = 0; i < size; i++)
            {
                big = 0f;
                for (j = 0; j < size; j++)
                {
                    if (Math.Abs(coefficientsMatrix[i, j]) > big)
                    {
                        big = Math.Abs(coefficientsMatrix[i, j]);
                    }
                }
                // A row of all zeros makes the system singular; the method then returns at once,
                // without touching the matrix or the vector.
                if (big == 0f)
                {
                    return;
                }
                scale[i] = 1f / big;
            }

            for (j = 0; j < size; j++)
            {
                // Upper entries above the diagonal in column j subtract the products of earlier
                // lower and upper entries.
                for (i = 0; i < j; i++)
                {
                    sum = coefficientsMatrix[i, j];
                    for (k = 0; k < i; k++)
                    {
                        sum -= coefficientsMatrix[i, k] * coefficientsMatrix[k, j];
                    }
                    coefficientsMatrix[i, j] = sum;
                }

                // Candidate pivots on and below the diagonal are reduced the same way, and the
                // largest scaled value wins. In the example, 0.25 × 3 = 0.75 beats 0.5 × 1 = 0.5,
                // so row 1 is chosen. With >=, a tie picks the lower row.
                big = 0f;
                for (i = j; i < size; i++)
                {
                    sum = coefficientsMatrix[i, j];
                    for (k = 0; k < j; k++)
                    {
                        sum -= coefficientsMatrix[i, k] * coefficientsMatrix[k, j];
                    }
                    coefficientsMatrix[i, j] = sum;
                    if (scale[i] * Math.Abs(sum) >= big)
                    {
                        big = scale[i] * Math.Abs(sum);
                        iMax = i;
                    }
                }

                // Swaps whole rows, including lower entries already stored, and moves the replaced
                // row's scale into the slot of the row that left.
                if (j != iMax)
                {
                    for (k = 0; k < size; k++)
                    {
                        temp = coefficientsMatrix[iMax, k];
                        coefficientsMatrix[iMax, k] = coefficientsMatrix[j, k];
                        coefficientsMatrix[j, k] = temp;
                    }
                    scale[iMax] = scale[j];
                }

                vector[j] = iMax;
                // An exact zero pivot becomes TINY, 1e-20, so the system still solves instead of
                // dividing by zero.
                if (coefficientsMatrix[j, j] == 0f)
                {
                    coefficientsMatrix[j, j] = Convert.ToSingle(TINY);
                }

                // The entries below the pivot become lower multipliers; in the example, 1 / 3 ≈
                // 0.333. The last column has none.
                if (j != size - 1)
                {
                    temp = 1f / coefficientsMatrix[j, j];
                    for (i = j + 1; i < size; i++)
                    {
                        coefficientsMatrix[i, j] *= temp;
                    }
                }
            }
        }

        /// <summary>
        /// Forward and back substitution on an LU decomposed matrix.
        /// flowRates holds the right hand side on entry and the solution on exit.
        /// </summary>
        public static void LUBackSubstitute(ref float[,] coefficientsMatrix, ref int[] vector, ref float[] flowRates, int size)
        {
            // Solves L·U·x = b on the output of LUDecomposition. flowRates holds b on entry and x
            // on exit. Continuing the example with b = [5, 11] gives x = [1, 2].
            int i;
            int j;
            int pivot;
            int firstNonZero = -1;
            float sum;

            // Forward pass: each step first replays the recorded row swap on b. With vector [1,1],
            // b becomes [11, 5] and then [11, 5 − 0.333 × 11 ≈ 1.333].
            for (i = 0; i < size; i++)
            {
                pivot = vector[i];
                sum = flowRates[pivot];
                flowRates[pivot] = flowRates[i];
                // Until the first nonzero right-hand side is met, the leading entries are zero, so
                // the inner sums start at firstNonZero and skip the zero prefix.
                if (firstNonZero != -1)
                {
                    for (j = firstNonZero; j < i; j++)
                    {
                        sum -= coefficientsMatrix[i, j] * flowRates[j];
                    }
                }
                else if (sum != 0f)
                {
                    firstNonZero = i;
                }
                flowRates[i] = sum;
            }

            // Backward pass divides by the upper diagonal: 1.333 / 0.667 = 2, then (11 − 4 × 2) /
            // 3 = 1.
            for (i = size - 1; i >= 0; i--)
            {
                sum = flowRates[i];
                for (j = i + 1; j < size; j++)
                {
                    sum -= coefficientsMatrix[i, j] * flowRates[j];
                }
                flowRates[i] = sum / coefficientsMatrix[i, i];
            }
        }


        /// <summary>
        /// Following function implements a first guess estimation 
        /// of the recycle stream.
        /// </summary>
        /// <param name="pass"></param>
        /// <param name="feedStream"></param>
        /// <param name="recycleStream"></param>
        private static void FirstRecycleGuess(int pass, int feedStream, int recycleStream)
        {
            // Estimates the ions of a recycle stream before the first loop pass from a one-step
            // model of the pass's first element type. Its inputs are the feed composition, the
            // membrane area of all banks and the permeate, feed, concentrate and recycle flows. It
            // writes pH and 34 ions into the recycle stream. Callers set the recycle flow and
            // temperature first.
            float recycleFlow;
            float permeateFlow;
            float feedFlow;
            float concFlow;
            int element;
            float bValue;
            float area;
            float kappa;
            double omega;
            double kii;
            float kagf;

            // Work arrays are sized by ArrayCalculation.MAX_PAIRS, one entry per ion pair in the
            // loop below.
            double[] u = new double[(int)ArrayCalculation.MAX_PAIRS];
            double[] sai = new double[(int)ArrayCalculation.MAX_PAIRS];
            double[] ki = new double[(int)ArrayCalculation.MAX_PAIRS];
            double[] ionsPairs = new double[(int)ArrayCalculation.MAX_PAIRS];
            double[] ions = new double[34];
            double[] speciesTemp;


            // Permeate counts the pass's permeate stream plus its split flow, since both come from
            // the same membrane.
            permeateFlow = StreamsHelper.GetStreamFlow(RODataHelper.GetROPermStream(RODataHelper.roData[pass])) + RODataHelper.roData[pass].splitFlow;            

            feedFlow = StreamsHelper.GetStreamFlow(feedStream);
            concFlow = StreamsHelper.GetStreamFlow(RODataHelper.GetROConcStream(RODataHelper.roData[pass]));
            recycleFlow = StreamsHelper.GetStreamFlow(recycleStream);

            // With no recycle flow the estimate is skipped, and the stream keeps the zeros from
            // ProcessStreamsTillROFeed.
            if (recycleFlow <= 0f) { return; };

            // The two Chemistry calls run in this order: MakePairs fills ionsPairs after the feed
            // composition has been given to FromMolalToPairs.
            speciesTemp = StreamsHelper.GetStreamComposition(feedStream);
            Chemistry.FromMolalToPairs(speciesTemp);
            Chemistry.MakePairs(ref ionsPairs);
            kagf = StreamsHelper.CalculateStreamIS(feedStream);


            // BValue and nType come from the element of stage 0 only, and they are used for every
            // ion pair.
            element = RODataHelper.GetROStageElementID(RODataHelper.roData[pass], 0);
            bValue =AppUI.Utility.Utilities.GetValue(DataHelper.GetElementData(element, "BValue"));

            int n;

            n = Convert.ToInt32(DataHelper.GetElementData(element, "nType"));

            // Area sums element area × elements × vessels over every bank, each bank using its own
            // element ID.
            area = 0;
            int i;
            for (i = 0; i < RODataHelper.GetRONumBanks(RODataHelper.roData[pass]); i++) 
            {
                area = area + AppUI.Utility.Utilities.GetValue(DataHelper.GetElementData(RODataHelper.GetROStageElementID(RODataHelper.roData[pass], i), "Area")) * RODataHelper.GetROStageElements(RODataHelper.roData[pass], i) * RODataHelper.GetROStageVessels(RODataHelper.roData[pass], i);
            }
            // Permeate per thousand of area. For example, 75 over an area of 1000 gives kappa = 75
            // × 1000 / 1000 = 75.
            kappa = permeateFlow * 1000 / area;


            // Per ion pair, omega combines the ionic-strength corrected B value with the
            // temperature and age corrections of stage 0.
            for (i = 0; i < ArrayCalculation.MAX_PAIRS; i++)
            {
                kii = CalcsHelper.BValueISCorrection(bValue, kagf, AppUI.Utility.Utilities.GetValue(DataHelper.GetElementData(element, "Dummy(2)")), element, n, i);
                omega = CalcsHelper.BValueTemperature((float)Globals.Temperature, n, i) * CalcsHelper.BValueAgeCorrection(RODataHelper.GetROStageElementAge(RODataHelper.roData[pass], 0), RODataHelper.GetROStageBValue(RODataHelper.roData[pass], 0)) * 1.0;

                omega = omega * kii;
                // u = 1/(1 + omega/kappa); omega/kappa = 0.1 gives u ≈ 0.909.
                u[i] = 1d / (1d + omega / kappa);
                // With Y = permeate/(feed + recycle), sai = (1 − (1 − Y)^(1 − u)) / Y. For Y = 0.5
                // and u = 0.9: (1 − 0.5^0.1) / 0.5 = (1 − 0.933) / 0.5 ≈ 0.134.
                sai[i] = (1d - Math.Pow(1f - permeateFlow / (feedFlow + recycleFlow), 1d - u[i])) / (permeateFlow / (feedFlow + recycleFlow));
                // Recycle concentration of the pair: the feed value × feed/concentrate, reduced by
                // the permeate share computed with sai and the recycle-to-concentrate ratio.
                ki[i] = ionsPairs[i] * feedFlow / concFlow * (1d - (permeateFlow * sai[i] * (1f + recycleFlow / concFlow)) / (feedFlow + recycleFlow + recycleFlow * permeateFlow * sai[i] / concFlow));
            }

            // The pair values are turned back into species at the global temperature.
            double[] decodedSpecies = Chemistry.DecodePairs(ki, ions, Globals.Temperature);

            float phTemp = 0f;

            // Charge balancing uses the feed's first composition entry as the starting value and
            // the feed ionic strength, and returns the pH written to the recycle stream.
            ions = StreamsHelper.ChargeBalance(decodedSpecies, speciesTemp[0], kagf, out phTemp);
            WinflowsData.streams[recycleStream].PH = phTemp;

            for (i = 0; i < 34; i++)
            {
                WinflowsData.streams[recycleStream].Ions[i] = ions[i];
            }
        }

       

        /// <summary>
        /// Function that initalizes streams by setting the First Guess values
        /// of pH, pressure drop and alkalinity.
        /// </summary>
        public static void InitStreams()
        {
            // Prepares a run. It computes activity coefficients and related constants from stream
            // 0's ionic strength at the global temperature, and makes sure pump rows 1 to 3 exist.
            float kagf;

            kagf = StreamsHelper.CalculateStreamIS(0);
            AppUI.Utility.Utilities.CalculateActCoefAndKii(kagf, Globals.Temperature, true);

            //In order for calculation to work it is necessary to add pump information for all three pumps
            //This is reasonable given that dynamic model will require data for all three pumps

            if (WinflowsData.Pump.Rows.Find(1) == null)
            {
                // Each pump row is added with fixed defaults only when its key is missing, so rows
                // already present keep their values.
                WinflowsData.Pump.Rows.Add(1, true, 0, 89, 96, 97, 0);
            }

            if (WinflowsData.Pump.Rows.Find(2) == null)
            {
                WinflowsData.Pump.Rows.Add(2, true, 0, 89, 96, 97, 0);
            }
            if (WinflowsData.Pump.Rows.Find(3) == null)
            {
                WinflowsData.Pump.Rows.Add(3, true, 0, 89, 96, 97, 0);
            }
        }


        /// <summary>
        /// Function that calculates the Pump Efficiency
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static float CalcPumpEfficiency(int type)
        {
            float inPress;

            switch (type)
            {
                case 1:
                    inPress = RODataHelper.GetROFeedPress(RODataHelper.roData[0]);
                    break;
                case 2:
                    inPress = RODataHelper.GetROFeedPress(RODataHelper.roData[1]);
                    break;
                case 3:
                    inPress = RODataHelper.GetROFeedPress(RODataHelper.roData[2]);
                    break;
                default:
                    break;
            }

            return 0;
        }

       
    }

}
