/*
 * Automatically sizes a membrane array: it reads a stream's composition, pH, SDI and temperature,
 * decides whether and how far to dose for pH, picks element models, and writes stage, vessel and
 * element counts into the shared WinflowsData tables. ExpertAsst is the entry point and runs the
 * other helpers in order. GetFeedPH lowers pH until the concentrate's Langelier index is no longer
 * positive. FindElementTypes looks up element numbers for the 4 and 8 model pair, and MaxperTube
 * limits how many elements fit in one vessel. getTypicalRecovery estimates a safe recovery from
 * scaling headroom. State passes through the static Elem_* fields and the global data tables
 * rather than return values.
 */
using AppUI.Data;
using AppUI.Utility;
using System;
using System.Data;
using System.Windows.Forms;

namespace AppUI.Data
{
    /// <summary>
    /// Stateless apart from the static fields below, so ExpertAsst results depend on whatever
    /// WinflowsData, MasterData and Globals hold when it is called.
    /// </summary>
    static class ExpertHelper
    {

        private const double MaxCaSO4 = 2.0;
        private const double MaxBaSO4 = 50;
        private const double MaxSrSO4 = 10;
        private const double MaxCaF2 = 5;
        private const double MaxSiO2 = 1.5;
        private const double MaxTDS = 10.15;
        /// <summary>
        /// getTypicalRecovery divides each Typical value by the feed's computed saturation for that
        /// salt to get a concentration factor, and TypicalTDS caps that factor.
        /// </summary>
        private const double TypicalCaSO4 = 1.2;
        private const double TypicalBaSO4 = 10;
        private const double TypicalSrSO4 = 2;
        private const double TypicalCaF2 = 2;
        private const double TypicalSiO2 = 1;
        private const double TypicalTDS = 4.06;

        private const double FLOW_5GPM = 0.00031565656565656563;
        private const double FLOW_16GPM = 0.00101010101010101;
        private const double FLOW_40GPM = 0.002525252525252525;
        private const double FLOW_80GPM = 0.00505050505050505;

        /// <summary>
        /// ExpertAsst switches on these codes; only nSYSTYPE_UserRecov sets a target flow and
        /// recovery, the other codes leave both at 0.
        /// </summary>
        public const short nSYSTYPE_UserRecov = 1;
        public const short nSYSTYPE_MaxRecov = 2;
        public const short nSYSTYPE_Bestperm = 3;

        public const short UserPERMEATE = 1;
        public const short UserFEED = 2;

        /// <summary>
        /// ExpertAsst passes these fields by ref to FindElementTypes, which overwrites Elem_4 and
        /// Elem_8; ExpertAsst then reads them for element area, tube length and the elementID it
        /// stores.
        /// </summary>
        private static int Elem_2, Elem_4, Elem_8, Elem;

        /// <summary>
        /// Inside ExpertAsst a parameter of the same name hides this field, so the method reads its
        /// argument, not this value.
        /// </summary>
        public static short nSystype;

        public static bool boolSetpH;

        #region Expert Functions

        /// <summary>
        /// Returns false after showing a message box if either model of the chosen pair has no row
        /// in MasterData.Elements; otherwise writes the found element numbers into Elem_4 and
        /// Elem_8 and returns true. RECOVERY and Elem_2 are passed by ref but are not changed here.
        /// </summary>
        public static bool FindElementTypes(DataTable FeedIons, ref double RECOVERY, ref int Elem_2, ref int Elem_4, ref int Elem_8)
        {
            string Model4 = null;
            string Model8 = null;
            string ElementsError = null;
            double TDS = 0;
            double MaxOsmoticPressure = 0;
            short UserResponse = 0;

            // TDS comes from the ion table, so its rows must already hold the feed concentrations
            // (after any pH adjustment by GetFeedPH).
            TDS = Utilities.CalculateTDS(FeedIons);

            // Estimates concentrate strength as feed TDS scaled by 1/(1-RECOVERY) with 0.985
            // rejection. Example: RECOVERY 0.75 and TDS 8000 give 4 × 0.985 × 8000 = 31520, above
            // 25000, so the first model pair is chosen. A RECOVERY of 1 gives infinity and also
            // takes that branch.
            MaxOsmoticPressure = 1 / (1 - RECOVERY) * 0.985 * TDS;

            // UserResponse starts at 3 (success) in each branch and drops to 0 when either model
            // is missing, so one missing model is enough to fail.
            if (MaxOsmoticPressure > 25000)
            {
                Model4 = "AD-90"; Model8 = "AD-400";
                UserResponse = 3;
                // DataTable.Select filter: the first matching row's nElementNumber is used when
                // several rows share the model name.
                if (MasterData.Elements.Select("strModel = '" + Model4 + "'").Length > 0)
                {
                    Elem_4 = Convert.ToInt32(MasterData.Elements.Select("strModel = '" + Model4 + "'")[0]["nElementNumber"]);
                }
                else
                {
                    UserResponse = 0;
                }

                if (MasterData.Elements.Select("strModel = '" + Model8 + "'").Length > 0)
                {
                    Elem_8 = Convert.ToInt32(MasterData.Elements.Select("strModel = '" + Model8 + "'")[0]["nElementNumber"]);
                }
                else
                {
                    UserResponse = 0;
                }
            }
            else
            {
                Model4 = "AG-90"; Model8 = "AG-400";
                UserResponse = 3;

                if (MasterData.Elements.Select("strModel = '" + Model4 + "'").Length > 0)
                {
                    Elem_4 = Convert.ToInt32(MasterData.Elements.Select("strModel = '" + Model4 + "'")[0]["nElementNumber"]);
                }
                else
                {
                    UserResponse = 0;
                }

                if (MasterData.Elements.Select("strModel = '" + Model8 + "'").Length > 0)
                {
                    Elem_8 = Convert.ToInt32(MasterData.Elements.Select("strModel = '" + Model8 + "'")[0]["nElementNumber"]);
                }
                else
                {
                    UserResponse = 0;
                }
            }

            // Only 0 can be reached from the code above; 1 and 2 share the failure path, and any
            // other value falls through to success.
            switch (UserResponse)
            {
                case 0:
                case 1:
                case 2:
                    ElementsError = "Assistant failure. Default Modules " + Model4 + " and " + Model8 + " not found in current data file. Use manual selection in next dialog.";
                    System.Windows.Forms.MessageBox.Show(ElementsError, "Winflows Auto Design");
                    return false;
                default:
                    break;
            }

            return true;
        }

        /// <summary>
        /// Returns -1 after writing a design, or 0 when element lookup fails, in which case nothing
        /// after the dosing step is written. ExpertStream picks the source stream and ExpertArray
        /// picks the ROData row and ROElementData keys to fill. That ROData row must exist, because
        /// later Rows.Find results are indexed without a null check.
        /// </summary>
        public static short ExpertAsst(short nSystype, double UserRecovery, short nUserspec, double floatFlowRate, bool boolSetpH, double ExpertpH, int ExpertStream, int ExpertArray)
        {
            short ExpertAsst = 0;

            short a = 0, NumElements = 0;
            int ElIndex = 0;

            short[] NumVessel = new short[6], TempNumVessel = new short[6];

            bool boolConverged = false;

            DataTable Feed, ConcIons;
            double pHDo = 0, MaxFlux = 0, TargetFlux = 0, ApproxVessels = 0,
                Elem4Area = 0, Elem8Area = 0, TargetRecovery = 0, feedpH = 0,
                MaxRecovery = 0, ActualRecovery = 0, TargetVessels = 0,
                FirstStageRecovery = 0, OverallRecovery = 0, SecondStageRecovery = 0;
            short TargetElements = 0, MaxElementsPerTube = 0;

            // UserRecovery arrives in percent and is used as a fraction from here on, e.g. 75
            // becomes 0.75.
            UserRecovery = UserRecovery / 100;

            MaxRecovery = 0;
            // Seeds array 1 with the user recovery, a 0.9 value and six empty element rows keyed
            // (1, 1..6) when it does not exist yet, so later Find calls on array 1 have rows to
            // update.
            DataRow row = WinflowsData.ROData.Rows.Find(1);
            if (row == null)
            {
                WinflowsData.ROData.Rows.Add(1, UserRecovery, 0.9f);
                for (int rCntr = 1; rCntr <= 6; rCntr++)
                {
                    row = WinflowsData.ROElementData.Rows.Find(new object[] { 1, rCntr });
                    if (row == null)
                        WinflowsData.ROElementData.Rows.Add(new object[] { 1, rCntr });
                }
            }

            // ConcIons starts as a copy of the feed so every feed ion id has a matching row, which
            // GetFeedPH relies on when it indexes Select(...)[0].
            Feed = StreamsHelper.GetStreamCompositionForOutput(ExpertStream);
            ConcIons = Feed.Copy();

            feedpH = StreamsHelper.GetStreampH(ExpertStream);

            double SDI = 0;
            SDI = StreamsHelper.GetStreamSDI(ExpertStream);

            Globals.Temperature = StreamsHelper.GetStreamTemperature(ExpertStream);

            // NumVessel is used 1-based for stages 1 to 5; index 0 is never read.
            for (a = 1; a <= 5; a++)
            {
                NumVessel[a] = 0;
            }

            // nUserspec 0 takes floatFlowRate directly as the target flow; any other value scales
            // it by the fractional recovery, e.g. 100 × 0.75 = 75. For the other system types
            // TargetRecovery and ActualRecovery stay 0, which later selects the 8 lead branch with
            // one stage.
            switch (nSystype)
            {
                case nSYSTYPE_UserRecov:
                    if (nUserspec == 0)
                    {
                        TargetRecovery = floatFlowRate;
                    }
                    else
                    {
                        TargetRecovery = floatFlowRate * UserRecovery;
                    }
                    ActualRecovery = UserRecovery;
                    break;
                case nSYSTYPE_MaxRecov:
                    break;
                case nSYSTYPE_Bestperm:
                    break;
                default:
                    break;
            }
            // Three dosing cases. With no pH setting and no chemical, pre-dosing is turned off.
            // With no pH setting and a chemical already set, dosing is enabled only when the
            // requested pH is below the feed pH. Otherwise a pH is computed and dosing is reset
            // before it is decided again.
            if (boolSetpH == false && Utilities.GetValue(WinflowsData.Dosing.Rows.Find(1)["ChemicalID"]) == 0)
            {
                FlowsheetData.isFeedPreDose = false;
            }
            else if (boolSetpH == false && Utilities.GetValue(WinflowsData.Dosing.Rows.Find(1)["ChemicalID"]) != 0)
            {
                if (ExpertpH < feedpH)
                {
                    FlowsheetData.isFeedPreDose = true;
                    WinflowsData.Dosing.Rows.Find(1)["ChemicalID"] = 1;
                    WinflowsData.Dosing.Rows.Find(1)["DosingOption"] = 1;
                    WinflowsData.Dosing.Rows.Find(1)["TargetPH"] = ExpertpH;
                }
            }
            else
            {
                // With ion 20 at zero the feed pH is kept. Otherwise GetFeedPH searches for a
                // lower pH and also rewrites the Feed rows for ions 20, 21 and 22 at that pH, so
                // FindElementTypes below sees the adjusted feed.
                if (Utilities.GetValue(Feed.Select("ionid = 20")[0]["mg/l"]) == 0)
                {
                    ExpertpH = feedpH;
                }
                else
                {
                    ExpertpH = GetFeedPH(Feed, ConcIons, ref feedpH, ref ActualRecovery);
                }

                // Chemical id is cleared first so that a pH not below the feed pH leaves no dose
                // in place.
                boolSetpH = false;
                FlowsheetData.isFeedPreDose = false;
                WinflowsData.Dosing.Rows.Find(1)["chemicalid"] = 0;

                if (ExpertpH < feedpH)
                {
                    FlowsheetData.isFeedPreDose = true;
                    WinflowsData.Dosing.Rows.Find(1)["chemicalid"] = 1;
                    WinflowsData.Dosing.Rows.Find(1)["DosingOption"] = 1;
                    WinflowsData.Dosing.Rows.Find(1)["targetph"] = ExpertpH;
                }
            }

            // Passing the static fields by ref lets FindElementTypes update the class-level
            // element numbers that the sizing below reads.
            boolConverged = FindElementTypes(Feed, ref ActualRecovery, ref Elem_2, ref Elem_4, ref Elem_8);
            if (boolConverged == false)
            {
                return 0;
            }

            // pHDo is the 0.1 in the element-count formula n = ln(1 - R) / ln(1 - 0.1) + 1 used in
            // every branch below.
            pHDo = 0.1;

            // Flux limit steps down with SDI: at most 3 gives 18, at most 5 gives 15, and anything
            // higher gives 10, before unit conversion.
            if (SDI <= 3)
            {
                MaxFlux = 18;
            }
            else if (SDI <= 5)
            {
                MaxFlux = 15;
            }
            else
            {
                MaxFlux = 10;
            }

            // Same concentrate test as FindElementTypes but without the 0.985 factor. Example: SDI
            // 4, TDS 9000 and recovery 0.7 give 30000, so the flux drops from 15 to 12.
            if (Utilities.CalculateTDS(Feed) / (1 - ActualRecovery) > 25000)
            {
                MaxFlux = MaxFlux - 3;
            }

            // MaxFlux is treated as US customary and converted to the program's internal flux unit
            // before it is multiplied by element area.
            MaxFlux = UnitHelper.ToIntFlux(MaxFlux, Units.USCustomary);

            Elem4Area = Utilities.GetValue(DataHelper.GetElementData(Elem_4, "Area")); //Area
            Elem8Area = Utilities.GetValue(DataHelper.GetElementData(Elem_8, "Area")); //Area

            ElIndex = 0;

            // Only a narrow band of small target flows uses the 4 element; everything else,
            // including zero flow, takes the 8 lead branch. Recoveries above 0.96 match no stage
            // branch, so NumElements stays 0, no element rows are written, and NumBanks is stored
            // as 0.
            if (TargetRecovery <= 0.0031565656565656565 & TargetRecovery > 0.00010101010101010101)
            {
                TargetFlux = Elem4Area * MaxFlux;
                ApproxVessels = TargetRecovery / TargetFlux;
                MaxElementsPerTube = MaxperTube(Elem_4);
                SecondStageRecovery = 0;

                if (ActualRecovery < 0.59)
                {
                    // Convert.ToInt16 rounds to the nearest value (ties go to even). Example: R
                    // 0.5 gives ln 0.5 / ln 0.9 = 6.58, plus 1 = 7.58, which rounds to 8 and is
                    // then capped by MaxElementsPerTube at 6 at most.
                    TargetElements = Convert.ToInt16((System.Math.Log(1 - ActualRecovery) / System.Math.Log(1 - pHDo)) + 1);
                    if (TargetElements > MaxElementsPerTube)
                    {
                        TargetElements = MaxElementsPerTube;
                    }

                    // ApproxVessels is flow divided by one element's flux capacity, so dividing by
                    // elements per vessel gives vessels; adding 1 before rounding pushes the count
                    // up.
                    TargetVessels = ApproxVessels / TargetElements;
                    NumVessel[1] = Convert.ToInt16(TargetVessels + 1);
                    NumElements = 1;
                }
                else if (ActualRecovery >= 0.59 && ActualRecovery <= 0.801) // 2-6-4 Array
                {
                    TargetElements = Convert.ToInt16(System.Math.Log(1 - ActualRecovery) / System.Math.Log(1 - pHDo) / 2 + 1);
                    if (TargetElements > MaxElementsPerTube)
                    {
                        TargetElements = MaxElementsPerTube;
                    }

                    TargetVessels = ApproxVessels / TargetElements;
                    if (TargetVessels > 2.5)
                    {
                        // Stage split of about 2:1. Example: 9 target vessels give 6 in stage 1.
                        // NumVessel[1] / 2 is integer division of shorts, so 6 gives 3 and 7 also
                        // gives 3.
                        NumVessel[1] = Convert.ToInt16(TargetVessels * 2 / 3);
                        NumVessel[2] = Convert.ToInt16(NumVessel[1] / 2);
                        NumElements = 2;
                    }
                    else
                    {
                        // When the array is too small to split, one stage of 6 per vessel is used
                        // and the flow difference TargetRecovery/0.5 -
                        // TargetRecovery/ActualRecovery becomes a recycle. Example: 0.002 and 0.8
                        // give 0.004 - 0.0025 = 0.0015. ActualRecovery is at least 0.59 here, so
                        // the value is positive.
                        FirstStageRecovery = TargetRecovery / 0.5;
                        OverallRecovery = TargetRecovery / ActualRecovery;
                        SecondStageRecovery = FirstStageRecovery - OverallRecovery;
                        TargetElements = 6;
                        TargetVessels = ApproxVessels / TargetElements;
                        NumVessel[1] = Convert.ToInt16(TargetVessels + 1);
                        NumElements = 1;
                    }
                }
                else if (ActualRecovery > 0.801 & ActualRecovery < 0.91) // 3-6-5 Array
                {

                    TargetElements = Convert.ToInt16(System.Math.Log(1 - ActualRecovery) / System.Math.Log(1 - pHDo) / 3 + 1);
                    if (TargetElements > MaxElementsPerTube)
                    {
                        TargetElements = MaxElementsPerTube;
                    }

                    TargetVessels = ApproxVessels / TargetElements;
                    if (TargetVessels > 6)
                    {
                        // Three stages in 4:2:1 proportion: 14 vessels give 8, then 4, then 2,
                        // each halving truncated by integer division.
                        NumVessel[1] = Convert.ToInt16(TargetVessels * 4 / 7);
                        NumVessel[2] = Convert.ToInt16(NumVessel[1] / 2);
                        NumVessel[3] = Convert.ToInt16(NumVessel[2] / 2);
                        NumElements = 3;
                    }
                    else
                    {
                        FirstStageRecovery = TargetRecovery / 0.5;
                        OverallRecovery = TargetRecovery / ActualRecovery;
                        SecondStageRecovery = FirstStageRecovery - OverallRecovery;
                        TargetElements = 6;
                        TargetVessels = ApproxVessels / TargetElements;
                        NumVessel[1] = Convert.ToInt16(TargetVessels + 1);
                        NumElements = 1;
                    }
                }
                else if (ActualRecovery >= 0.91 & ActualRecovery <= 0.96) // 4-2-2-2 Array
                {
                    TargetElements = Convert.ToInt16(System.Math.Log(1 - ActualRecovery) / System.Math.Log(1 - pHDo) / 4 + 1);
                    if (TargetElements > MaxElementsPerTube)
                    {
                        TargetElements = MaxElementsPerTube;
                    }

                    TargetVessels = ApproxVessels / TargetElements;
                    if (TargetVessels > 11)
                    {
                        // Four stages in 8:4:2:1 proportion: 15 vessels give 8, 4, 2 and 1.
                        NumVessel[1] = Convert.ToInt16(TargetVessels * 8 / 15);
                        NumVessel[2] = Convert.ToInt16(NumVessel[1] / 2);
                        NumVessel[3] = Convert.ToInt16(NumVessel[2] / 2);
                        NumVessel[4] = Convert.ToInt16(NumVessel[3] / 2);
                        NumElements = 4;
                    }
                    else
                    {
                        FirstStageRecovery = TargetRecovery / 0.5;
                        OverallRecovery = TargetRecovery / ActualRecovery;
                        SecondStageRecovery = FirstStageRecovery - OverallRecovery;
                        TargetElements = 6;
                        TargetVessels = ApproxVessels / TargetElements;
                        NumVessel[1] = Convert.ToInt16(TargetVessels + 1);
                        NumElements = 1;
                    }
                }
                // Every stage in this branch uses the same 4 element and the same TargetElements
                // per vessel.
                ElIndex = Elem_4;
                ExpertAsst = -1;
            }
            else // '8 lead array
            {
                // Mirrors the 4 element branch using the 8 element's area and length. Some counts
                // here truncate with a cast instead of rounding.
                TargetFlux = Elem8Area * MaxFlux;
                ApproxVessels = TargetRecovery / TargetFlux;
                MaxElementsPerTube = MaxperTube(Elem_8);
                SecondStageRecovery = 0;
                // TempNumVessel is filled here but none of the code below reads it.
                for (a = 1; a <= 5; a++)
                {
                    TempNumVessel[a] = 8;
                }

                if (ActualRecovery < 0.59)
                {
                    // The cast truncates instead of rounding: R 0.5 gives 7.58, which becomes 7
                    // and is then capped at 6 at most. With R 0 the result is 1.
                    TargetElements = (short)(System.Math.Log(1 - ActualRecovery) / System.Math.Log(1 - pHDo) + 1);
                    if (TargetElements > MaxElementsPerTube)
                    {
                        TargetElements = MaxElementsPerTube;
                    }

                    TargetVessels = ApproxVessels / TargetElements;
                    // No +1 here, so rounding can give 0 vessels for small flows; the check below
                    // forces at least one vessel.
                    NumVessel[1] = Convert.ToInt16(TargetVessels);
                    if (NumVessel[1] == 0)
                    {
                        NumVessel[1] = 1;
                    }

                    NumElements = 1;
                }
                else if (ActualRecovery >= 0.59 & ActualRecovery <= 0.801) // 2-6-4 Array
                {
                    TargetElements = (short)(System.Math.Log(1 - ActualRecovery) / System.Math.Log(1 - pHDo) / 2 + 1);
                    if (TargetElements > MaxElementsPerTube)
                    {
                        TargetElements = MaxElementsPerTube;
                    }

                    TargetVessels = ApproxVessels / TargetElements;
                    if (TargetVessels > 2.5)
                    {
                        // Division by 3 is rounded before doubling, so stage 1 is always even.
                        // Example: 10 target vessels give 3.33, which rounds to 3 and doubles to
                        // 6; stage 2 then gets 3.
                        NumVessel[1] = Convert.ToInt16(2 * Convert.ToInt16(TargetVessels / 3));
                        NumVessel[2] = Convert.ToInt16(NumVessel[1] / 2);
                        NumElements = 2;
                    }
                    else
                    {
                        FirstStageRecovery = TargetRecovery / 0.5;
                        OverallRecovery = TargetRecovery / ActualRecovery;
                        SecondStageRecovery = FirstStageRecovery - OverallRecovery;
                        TargetElements = 6;
                        TargetVessels = ApproxVessels / TargetElements;
                        NumVessel[1] = Convert.ToInt16(TargetVessels + 1);
                        NumElements = 1;
                    }

                }
                else if (ActualRecovery > 0.801 & ActualRecovery < 0.91) // 3-6-5 Array
                {

                    TargetElements = Convert.ToInt16(System.Math.Log(1 - ActualRecovery) / System.Math.Log(1 - pHDo) / 3 + 1);
                    if (TargetElements > MaxElementsPerTube)
                    {
                        TargetElements = MaxElementsPerTube;
                    }


                    TargetVessels = ApproxVessels / TargetElements;
                    if (TargetVessels > 6)
                    {
                        NumVessel[1] = Convert.ToInt16(TargetVessels * 4 / 7);
                        NumVessel[2] = Convert.ToInt16(NumVessel[1] / 2);
                        NumVessel[3] = Convert.ToInt16(NumVessel[2] / 2);
                        NumElements = 3;
                    }
                    else
                    {
                        FirstStageRecovery = TargetRecovery / 0.5;
                        OverallRecovery = TargetRecovery / ActualRecovery;
                        SecondStageRecovery = FirstStageRecovery - OverallRecovery;
                        TargetElements = 6;
                        TargetVessels = ApproxVessels / TargetElements;
                        NumVessel[1] = Convert.ToInt16(TargetVessels + 1);
                        NumElements = 1;
                    }

                }
                else if (ActualRecovery >= 0.91 & ActualRecovery <= 0.96) // 4-2-2-2 Array
                {
                    TargetElements = Convert.ToInt16(System.Math.Log(1 - ActualRecovery) / System.Math.Log(1 - pHDo) / 4 + 1);
                    if (TargetElements > MaxElementsPerTube)
                    {
                        TargetElements = MaxElementsPerTube;
                    }

                    TargetVessels = ApproxVessels / TargetElements;
                    if (TargetVessels > 11)
                    {
                        NumVessel[1] = Convert.ToInt16(TargetVessels * 8 / 15);
                        NumVessel[2] = Convert.ToInt16(NumVessel[1] / 2);
                        NumVessel[3] = Convert.ToInt16(NumVessel[2] / 2);
                        NumVessel[4] = Convert.ToInt16(NumVessel[3] / 2);
                        NumElements = 4;
                    }
                    else
                    {
                        FirstStageRecovery = TargetRecovery / 0.5;
                        OverallRecovery = TargetRecovery / ActualRecovery;
                        SecondStageRecovery = FirstStageRecovery - OverallRecovery;
                        TargetElements = 6;
                        TargetVessels = ApproxVessels / TargetElements;
                        NumVessel[1] = Convert.ToInt16(TargetVessels + 1);
                        NumElements = 1;
                    }
                }
                ElIndex = Elem_8;
                ExpertAsst = -1;
            }

            // Recycle is only enabled for a positive value. Single-stage and split designs leave
            // it 0, which turns recycle off in the flags below.
            float SecondStageRecoveryTest = 0;
            SecondStageRecoveryTest = Utilities.GetValue(SecondStageRecovery);

            if (SecondStageRecoveryTest > 0)
            {
                WinflowsData.FlowSpecification.Rows[0]["Recycle"] = SecondStageRecoveryTest;
                WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"] = false;
            }

            if (SecondStageRecoveryTest > 0)
            {
                FlowsheetData.isRecycle = true;
            }
            else
            {
                FlowsheetData.isRecycle = false;
            }

            // With a recycle, the array's recovery becomes MaxRecovery percent when MaxRecovery is
            // positive and 50 percent otherwise. Without one, the computed fractional recovery is
            // written back as a percentage. FlowSpecification row 0 is kept in step with the
            // ROData row.
            if (SecondStageRecoveryTest > 0)
            {
                if (MaxRecovery > 0)
                {
                    WinflowsData.ROData.Rows.Find(ExpertArray)["Recovery"] = MaxRecovery * 100;
                    WinflowsData.FlowSpecification.Rows[0]["Recovery1"] = MaxRecovery * 100;
                    UserRecovery = ActualRecovery;
                }
                else
                {
                    WinflowsData.ROData.Rows.Find(ExpertArray)["Recovery"] = 50;
                    WinflowsData.FlowSpecification.Rows[0]["Recovery1"] = 50;
                    UserRecovery = 0.5;
                }
            }
            else
            {
                WinflowsData.ROData.Rows.Find(ExpertArray)["Recovery"] = ActualRecovery * 100;
                WinflowsData.FlowSpecification.Rows[0]["Recovery1"] = ActualRecovery * 100;
                UserRecovery = ActualRecovery;
            }

            // The PermeateFlow column receives the target flow worked out from floatFlowRate, not
            // a recovery fraction.
            WinflowsData.ROData.Rows.Find(ExpertArray)["PermeateFlow"] = TargetRecovery;
            WinflowsData.ROData.Rows.Find(ExpertArray)["NumBanks"] = NumElements;

            int ElCount;
            // Creates missing (ExpertArray, stage) rows, then looks each row up again so the same
            // code path updates new and existing rows. Rows for stages beyond NumElements are left
            // as they were.
            for (ElCount = 1; ElCount <= NumElements; ElCount++)
            {
                DataRow elementDataRow = WinflowsData.ROElementData.Rows.Find(new object[] { ExpertArray, ElCount });
                if (elementDataRow == null)
                    WinflowsData.ROElementData.Rows.Add(new object[] { ExpertArray, ElCount });

                elementDataRow = WinflowsData.ROElementData.Rows.Find(new object[] { ExpertArray, ElCount });

                elementDataRow["elementID"] = ElIndex;
                elementDataRow["Vessel"] = NumVessel[ElCount];
                elementDataRow["Element"] = TargetElements;
            }

            return ExpertAsst;
        }

        /// <summary>
        /// Returns the feed pH when the concentrate's Langelier index is already at or below zero.
        /// Otherwise it lowers pH in 0.1 steps until the index is no longer positive or pH drops
        /// below 4. It changes both tables in place: FeedIons ions 20, 21 and 22 are re-speciated
        /// at each trial pH, and ConcIons holds the concentrate.
        /// </summary>
        public static double GetFeedPH(DataTable FeedIons, DataTable ConcIons, ref double FeedPH, ref double RECOVERY)
        {
            float LangelierSaved = 0, pH = 0, RejectpH = 0, DefaultIonicStrength = 0, ConcIonicStrength = 0;
            float RejectionElement = 0;
            double RejectCarbonate = 0, RejectBicarbonate = 0, RejectCO2 = 0;

            // The feed ionic strength computed here is reused for every re-speciation in the loop.
            // The Langelier index computed right after it on the raw feed is not stored.
            DefaultIonicStrength = Chemistry.IonicStrength(FeedIons, Globals.Temperature);
            Chemistry.CalculateLangIndex(DefaultIonicStrength,
                Utilities.GetValue(FeedIons.Select("ionid = 1")[0]["mg/l"]),
                Utilities.GetValue(FeedIons.Select("ionid = 20")[0]["mg/l"]),
                Utilities.GetValue(FeedIons.Select("ionid = 22")[0]["mg/l"]),
                IonHelper.GetIonMolWt(1), IonHelper.GetIonMolWt(20),
                IonHelper.GetIonMolWt(22), Utilities.GetValue(FeedPH), Globals.Temperature);
            // A 0.985 rejection gives concentrate = (C - C × 0.015 × R) / (1 - R). Example: 100
            // mg/l at R 0.75 gives (100 - 1.125) / 0.25 = 395.5.
            RejectionElement = 0.985F;

            foreach (DataRow row in FeedIons.Rows)
            {
                ConcIons.Select("ionid = " + row["ionid"])[0]["mg/l"]
                    = (Utilities.GetValue(row["mg/l"]) -
                    Utilities.GetValue(row["mg/l"]) * (1 - RejectionElement) * RECOVERY) / (1 - RECOVERY);
            }
            // Ion 21 is copied from the feed unconcentrated, overwriting the value the loop just
            // computed for it.
            ConcIons.Select("ionid = 21")[0]["mg/l"] = FeedIons.Select("ionid = 21")[0]["mg/l"];
            ConcIonicStrength = Chemistry.IonicStrength(ConcIons, Globals.Temperature);
            // Converts mg/l to molar amounts for CO2toPH, which returns the concentrate pH and
            // speciation through its ref arguments; the results are converted back to mg/l right
            // after.
            RejectCarbonate = Utilities.GetValue(ConcIons.Select("ionid = 20")[0]["mg/l"]) / IonHelper.GetIonMolWt(20);
            RejectBicarbonate = Utilities.GetValue(ConcIons.Select("ionid = 21")[0]["mg/l"]) / IonHelper.GetIonMolWt(21);
            RejectCO2 = Utilities.GetValue(ConcIons.Select("ionid = 22")[0]["mg/l"]) / IonHelper.GetIonMolWt(22);

            Chemistry.CO2toPH(ConcIonicStrength, Globals.Temperature, ref RejectpH, ref RejectCarbonate, ref RejectBicarbonate, ref RejectCO2);

            RejectCarbonate = RejectCarbonate * IonHelper.GetIonMolWt(20);
            RejectCO2 = RejectCO2 * IonHelper.GetIonMolWt(22);
            RejectBicarbonate = RejectBicarbonate * IonHelper.GetIonMolWt(21);

            LangelierSaved = Chemistry.CalculateLangIndex(ConcIonicStrength,
                Utilities.GetValue(ConcIons.Select("ionid = 1")[0]["mg/l"]),
                RejectCarbonate, RejectCO2, IonHelper.GetIonMolWt(1),
                IonHelper.GetIonMolWt(20),
                IonHelper.GetIonMolWt(22),
                RejectpH, Globals.Temperature);

            //' We assumed that the pH is too high if the langelier index is already high
            if (LangelierSaved <= 0)
            {
                return Convert.ToSingle(FeedPH);
            }

            // Each pass re-speciates the original feed at the new pH and recomputes the
            // concentrate. ConcIonicStrength is not recomputed inside the loop.
            pH = Convert.ToSingle(FeedPH);
            while (LangelierSaved > 0)
            {
                pH = pH - 0.1F;

                // The pH has already been lowered when this check fires, so a start of 4.05
                // returns about 3.95 without a new index being computed.
                if (pH < 4)
                {
                    break;
                }

                // Reads the current feed values for ions 20, 21 and 22, which earlier passes have
                // already rewritten, and re-equilibrates them at the new pH.
                RejectCarbonate = Utilities.GetValue(FeedIons.Select("ionid = 20")[0]["mg/l"]);
                RejectBicarbonate = Utilities.GetValue(FeedIons.Select("ionid = 21")[0]["mg/l"]);
                RejectCO2 = Utilities.GetValue(FeedIons.Select("ionid = 22")[0]["mg/l"]);

                Chemistry.CarbonateEquilibrium(DefaultIonicStrength, pH, Globals.Temperature,
                    ref RejectCarbonate, ref RejectBicarbonate, ref RejectCO2);
                FeedIons.Select("ionid = 20")[0]["mg/l"] = RejectCarbonate;
                FeedIons.Select("ionid = 21")[0]["mg/l"] = RejectBicarbonate;
                FeedIons.Select("ionid = 22")[0]["mg/l"] = RejectCO2;

                foreach (DataRow row in FeedIons.Rows)
                {
                    
                    ConcIons.Select("ionid = " + row["ionid"])[0]["mg/l"]
                        = (Utilities.GetValue(row["mg/l"]) -
                        Utilities.GetValue(row["mg/l"]) * (1 - RejectionElement) * RECOVERY) / (1 - RECOVERY);
                }
                ConcIons.Select("ionid = 21")[0]["mg/l"] = FeedIons.Select("ionid = 21")[0]["mg/l"];
                RejectCarbonate = Utilities.GetValue(ConcIons.Select("ionid = 20")[0]["mg/l"]) / IonHelper.GetIonMolWt(20);
                RejectBicarbonate = Utilities.GetValue(ConcIons.Select("ionid = 21")[0]["mg/l"]) / IonHelper.GetIonMolWt(21);
                RejectCO2 = Utilities.GetValue(ConcIons.Select("ionid = 22")[0]["mg/l"]) / IonHelper.GetIonMolWt(22);

                Chemistry.CO2toPH(ConcIonicStrength, Globals.Temperature,
                    ref RejectpH, ref RejectCarbonate, ref RejectBicarbonate, ref RejectCO2);

                RejectCarbonate = RejectCarbonate * IonHelper.GetIonMolWt(20);
                RejectCO2 = RejectCO2 * IonHelper.GetIonMolWt(22);
                RejectBicarbonate = RejectBicarbonate * IonHelper.GetIonMolWt(21);

                LangelierSaved = Chemistry.CalculateLangIndex(ConcIonicStrength,
                    Utilities.GetValue(ConcIons.Select("ionid = 1")[0]["mg/l"]),
                    RejectCarbonate, RejectCO2, IonHelper.GetIonMolWt(1), IonHelper.GetIonMolWt(20),
                    IonHelper.GetIonMolWt(22), RejectpH, Globals.Temperature);
            }

            // Returns the float pH widened to double. ExpertAsst then compares it with the feed pH
            // to decide on dosing.
            return pH;
        }

        /// <summary>
        /// Returns a fractional recovery, or -1 after a message box when the feed has no ions or
        /// any salt is already above its Typical saturation limit. FeedPH is only read, for the
        /// silica calculation.
        /// </summary>
        public static double getTypicalRecovery(DataTable FeedIons, ref double FeedPH, float userRecovery)
        {
            float TDS = 0;
            double ActualTDS = 0;
            double CaSO4Sat = 0.0, BaSO4Sat = 0.0, SrSO4Sat = 0.0, CaF2Sat = 0.0, SiO2Sat = 0.0;

            // The variable named TDS actually holds the ionic strength and is passed to each
            // saturation routine.
            TDS = Chemistry.IonicStrength(FeedIons, Globals.Temperature);
            CaSO4Sat = Chemistry.CalculateCaSO4Saturation(TDS, Utilities.GetValue(FeedIons.Select("ionid = 1")[0]["mg/l"]),
                Utilities.GetValue(FeedIons.Select("ionid = 11")[0]["mg/l"]), IonHelper.GetIonMolWt(1), IonHelper.GetIonMolWt(12));
            // A zero saturation becomes 0.1 so the division below stays finite. If every salt
            // reads 0, the headroom factors are 12, 100, 20, 20 and 10, and TypicalTDS 4.06
            // becomes the limit.
            if (CaSO4Sat == 0)
            {
                CaSO4Sat = .1;
            }

            BaSO4Sat = Chemistry.CalculateBaSO4Saturation(TDS, Utilities.GetValue(FeedIons.Select("ionid = 6")[0]["mg/l"]),
                Utilities.GetValue(FeedIons.Select("ionid = 11")[0]["mg/l"]), IonHelper.GetIonMolWt(6), IonHelper.GetIonMolWt(12));
            if (BaSO4Sat == 0)
            {
                BaSO4Sat = .1;
            }

            SrSO4Sat = Chemistry.CalculateSrSO4Saturation(TDS, Utilities.GetValue(FeedIons.Select("ionid = 7")[0]["mg/l"]),
                Utilities.GetValue(FeedIons.Select("ionid = 11")[0]["mg/l"]), IonHelper.GetIonMolWt(7), IonHelper.GetIonMolWt(12));
            if (SrSO4Sat == 0)
            {
                SrSO4Sat = .1;
            }

            CaF2Sat = Chemistry.CalculateCaF2Saturation(TDS, Utilities.GetValue(FeedIons.Select("ionid = 1")[0]["mg/l"]),
                Utilities.GetValue(FeedIons.Select("ionid = 13")[0]["mg/l"]), IonHelper.GetIonMolWt(1), IonHelper.GetIonMolWt(14));
            if (CaF2Sat == 0)
            {
                CaF2Sat = .1;
            }

            SiO2Sat = Chemistry.CalculateSiO2Saturation(Utilities.GetValue(FeedIons.Select("ionid = 18")[0]["mg/l"]),
                Utilities.GetValue(FeedIons.Select("ionid = 1")[0]["mg/l"]), Utilities.GetValue(FeedIons.Select("ionid = 2")[0]["mg/l"]),
                IonHelper.GetIonMolWt(1), IonHelper.GetIonMolWt(2), Utilities.GetValue(FeedPH), Globals.Temperature);

            if (SiO2Sat == 0)
            {
                SiO2Sat = .1;
            }

            // This empty-feed check comes after the saturation calls, so those calls still run on
            // an empty table.
            if ( Utilities.CalculateTDS(FeedIons) == 0)
            {
                MessageBox.Show("No Ions are present in the feed. Please specify feed before continuing.");
                return -1;
            }

            // Each ratio typical/actual is the concentration factor left before that salt reaches
            // its typical limit. A saturation exactly equal to the limit gives a factor of 1,
            // which leads to a recovery of 0.
            if (CaSO4Sat <= TypicalCaSO4)
            {
                CaSO4Sat = TypicalCaSO4 / CaSO4Sat;
            }
            else
            {
                MessageBox.Show("The Calcium Sulfate in the feed is already more than " + TypicalCaSO4.ToString("0.00") + " times saturation. Further recovery is possible but entails a risk of scaling. Please specify the recovery you want to use.");
                return -1;
            }

            if (BaSO4Sat <= TypicalBaSO4)
            {
                BaSO4Sat = TypicalBaSO4 / BaSO4Sat;
            }
            else
            {
                MessageBox.Show("The Barium Sulfate in the feed is already more than " + TypicalBaSO4.ToString("0.0") + " times saturation. Further recovery is possible but entails a risk of scaling. Please specify the recovery you want to use.");
                return -1;
            }

            if (SrSO4Sat <= TypicalSrSO4)
            {
                SrSO4Sat = TypicalSrSO4 / SrSO4Sat;
            }
            else
            {
                MessageBox.Show("The Strontium Sulfate in the feed is already more than " + TypicalSrSO4.ToString("0.0") + " times saturation. Further recovery is possible but entails a risk of scaling. Please specify the recovery you want to use.");
                return -1;
            }

            if (CaF2Sat <= TypicalCaF2)
            {
                CaF2Sat = TypicalCaF2 / CaF2Sat;
            }
            else
            {
                MessageBox.Show("The Calcium Fluoride in the feed is already more than " + TypicalCaF2.ToString("0.00") + " times saturation. Further recovery is possible but entails a risk of scaling. Please specify the recovery you want to use.");
                return -1;
            }

            if (SiO2Sat <= TypicalSiO2)
            {
                SiO2Sat = TypicalSiO2 / SiO2Sat;
            }
            else
            {
                MessageBox.Show("The Silica in the feed is already more than " + TypicalSiO2.ToString("0.0") + " times saturation. Further recovery is possible but entails a risk of scaling. Please specify the recovery you want to use.");
                return -1;
            }

            // Takes the smallest concentration factor among TypicalTDS and the five salts, so the
            // most limiting one decides the result.
            ActualTDS = TypicalTDS;
            if (ActualTDS > CaSO4Sat) { ActualTDS = CaSO4Sat; }
            if (ActualTDS > SrSO4Sat) { ActualTDS = SrSO4Sat; }
            if (ActualTDS > BaSO4Sat) { ActualTDS = BaSO4Sat; }
            if (ActualTDS > CaF2Sat) { ActualTDS = CaF2Sat; }
            if (ActualTDS > SiO2Sat) { ActualTDS = SiO2Sat; }
            // Turns the concentration factor CF into recovery as 1 - 1/CF. Example: CaSO4 at 0.4
            // gives 1.2 / 0.4 = 3, which is below 4.06, so the result is 1 - 1/3 = 0.667. With
            // every salt at 0 the result is 1 - 1/4.06 = 0.754.
            ActualTDS = 1 - 1 / ActualTDS;

            return ActualTDS;

        }

        /// <summary>
        /// Elements per vessel are LenInInches divided by the element's stored length, rounded to
        /// the nearest value and held within 4 to 6.
        /// </summary>
        public static short MaxperTube(int elementID)
        {
            short MaxperTube = 0;
            double ElemLen = 0;
            double LenInInches = 0;

            // A zero or missing element length makes this division infinite, and Convert.ToInt16
            // then throws OverflowException.
            LenInInches = 7.480916030534352;
            ElemLen = Utilities.GetValue(DataHelper.GetElementData(elementID, "floatElementLength"));
            MaxperTube = Convert.ToInt16(LenInInches / ElemLen);
            // Example: a ratio of 3.2 rounds to 3 and is raised to 4; a ratio of 7.6 rounds to 8
            // and is lowered to 6.
            if (MaxperTube < 4)
                MaxperTube = 4;
            if (MaxperTube > 6)
                MaxperTube = 6;
            return MaxperTube;

        }

        #endregion
    }
}
