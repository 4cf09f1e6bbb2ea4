/*
 * Holds the current design's flowsheet flags as process-wide static state and loads them from the
 * first row of the project's flowsheet table. The static constructor calls SetFlowSheet once, on
 * first access to the class, so data loaded later is only picked up by calling SetFlowSheet again.
 * SetFlowSheet also copies unit settings into UnitHelper and writes chemical, feed temperature,
 * per-pass temperature and other settings into Globals. When the flowsheet table has no rows it
 * falls back to ResetFlowSheet. Optional columns that are null read as false, except isDAPC, which
 * reads as true.
 */
using System;
using System.Data;
using AppUI.Data;
using AppUI.Utility;

namespace AppUI
{
    static class FlowsheetData
    {
        #region DesignType
        /// <summary>
        /// Initial values for a single-stage design; ResetFlowSheet restores the same values except
        /// isCF, and it leaves isROPumpSpec, Product and isDataLoaded unchanged.
        /// </summary>
        public static bool isSingleStage = true;
        public static bool isTwoStage = false;
        public static bool isTwoPass = false;
        public static bool isThreePass = false;
        public static bool isThreePassInter = false;
        public static bool isFeedPreDose = false;
        public static bool isFeedAfterDose = false;
        public static bool isProductDose = false;
        public static bool isProduct1Dose = false;
        public static bool isROPumpSpec = false;
        public static bool isInterDose = false;
        public static bool isPreProductDose = false;
        public static bool isArgoAnalyzer = false;
        public static bool isArgoConc = false;
        public static bool isFeedStripper = false;
        public static bool isInterStripper = false;
        public static bool isProductStripper = false;
        public static bool isPreProductStripper = false;
        public static bool isFeedByPass = false;
        public static bool isRecycle = false;
        public static bool isPermeateRecycle = false;
        public static bool isInterPump = false;
        public static bool isPreProductPump = false;
        public static bool isEDI = false;
        public static bool isFeedOK = false;
        public static bool isFlowRatesOK = false;
        public static bool isArrayOK = false;
        public static bool isERI = false;
        public static bool isTurbo = false;
        public static bool isPelton = false;
        /// <summary>
        /// SetFlowSheet replaces this only with a positive FeedSource from the water analysis row,
        /// so a zero or negative stored value keeps whatever value was here before.
        /// </summary>
        public static int FeedSource = 4;     //default mixed water, value from the waterdb table
        public static int Product = 0;        //default product water, value from the productpreset table
        /// <summary>
        /// The initializer gives false, but ResetFlowSheet sets true, so a run whose flowsheet
        /// table is empty on first access ends up with true.
        /// </summary>
        public static bool isCF = false; // default is false for continuous flow model
        public static bool isDataLoaded = false;
        #endregion DesignType
        //The constructor is executed prior to any of the static members being referenced from an external source.
        static FlowsheetData()
        {
            // Whether the flags come from data or from ResetFlowSheet depends on whether the
            // flowsheet table already has rows when the class is first touched.
            SetFlowSheet();
        }

        /// <summary>
        /// Restores the single-stage defaults and sets every dosing chemical in Globals to "None"
        /// and both antiscalant settings to "Untreated"; unit settings and the pass temperatures in
        /// Globals are left as they are.
        /// </summary>
        public static void ResetFlowSheet()
        {
            isSingleStage = true;
            isTwoStage = false;
            isTwoPass = false;
            isThreePass = false;
            isThreePassInter = false;
            isFeedPreDose = false;
            isFeedAfterDose = false;
            isProductDose = false;
            isProduct1Dose = false;
            isInterDose = false;
            isPreProductDose = false;
            isArgoAnalyzer = false;
            isArgoConc = false;
            isFeedStripper = false;
            isInterStripper = false;
            isProductStripper = false;
            isPreProductStripper = false;
            isFeedByPass = false;
            isRecycle = false;
            isInterPump = false;
            isPreProductPump = false;
            isEDI = false;
            isFeedOK = false;
            isFlowRatesOK = false;
            isArrayOK = false;
            isERI = false;
            isTurbo = false;
            isPelton = false;
            FeedSource = 4;
            // This differs from the field initializer, which is false.
            isCF = true;
            isPermeateRecycle = false;
            Globals.FeedPreChem = "None"; //initialis
            Globals.FeedAfterChem = "None"; //initialis
            Globals.InterPassChem = "None"; //initialis
            Globals.PreProdChem = "None"; //initialis
            Globals.ProdChem = "None"; //initialis
            Globals.Prod1Chem = "None"; //initialis
            Globals.FeedAS = "Untreated";
            Globals.ConcAS = "Untreated";
        }


        /// <summary>
        /// Reads only row 0 of each table. The steps run in order, so an exception partway through
        /// leaves the flags read so far updated and the rest unchanged. Only the ROData section at
        /// the end is wrapped in a try.
        /// </summary>
        public static void SetFlowSheet()
        {
            if (AppUI.Data.WinflowsData.FlowSheet.Rows.Count > 0)
            {
                // Units are loaded before the feed temperature is converted further down, because
                // that conversion uses UnitHelper.TempUnit; with no units row, whatever unit was
                // set before is used.
                if (AppUI.Data.WinflowsData.ProjectUnits.Rows.Count > 0)
                {
                    AppUI.Data.UnitHelper.PresUnit = Convert.ToInt16(AppUI.Data.WinflowsData.ProjectUnits.Rows[0]["PressUnit"]);
                    AppUI.Data.UnitHelper.TempUnit = Convert.ToInt16(AppUI.Data.WinflowsData.ProjectUnits.Rows[0]["TempUnit"]);
                    AppUI.Data.UnitHelper.FlowUnit = Convert.ToInt16(AppUI.Data.WinflowsData.ProjectUnits.Rows[0]["FlowUnit"]);
                    AppUI.Data.UnitHelper.FluxUnit = Convert.ToInt16(AppUI.Data.WinflowsData.ProjectUnits.Rows[0]["FluxUnit"]);
                    AppUI.Data.UnitHelper.PowerUnit = Convert.ToInt16(AppUI.Data.WinflowsData.ProjectUnits.Rows[0]["PowerUnit"]);
                }
                // These columns are converted with no null check, and Convert.ToBoolean throws
                // InvalidCastException on DBNull.Value, so they must hold a value for the load to
                // finish.
                isSingleStage = Convert.ToBoolean(AppUI.Data.WinflowsData.FlowSheet.Rows[0]["issinglestage"]);
                isTwoPass = Convert.ToBoolean(AppUI.Data.WinflowsData.FlowSheet.Rows[0]["istwoPass"]);
                isTwoStage = Convert.ToBoolean(AppUI.Data.WinflowsData.FlowSheet.Rows[0]["isTwoStage"]);
                isThreePass = Convert.ToBoolean(AppUI.Data.WinflowsData.FlowSheet.Rows[0]["isthreePass"]);
                isThreePassInter = Convert.ToBoolean(AppUI.Data.WinflowsData.FlowSheet.Rows[0]["isThreePassInter"]);
                isFeedPreDose = Convert.ToBoolean(AppUI.Data.WinflowsData.FlowSheet.Rows[0]["isFeedPreDose"]);
                isFeedAfterDose = Convert.ToBoolean(AppUI.Data.WinflowsData.FlowSheet.Rows[0]["isFeedAfterDose"]);
                isInterDose = Convert.ToBoolean(AppUI.Data.WinflowsData.FlowSheet.Rows[0]["isInterDose"]);
                isPreProductDose = Convert.ToBoolean(AppUI.Data.WinflowsData.FlowSheet.Rows[0]["isPreProductDose"]);
                isProductDose = Convert.ToBoolean(AppUI.Data.WinflowsData.FlowSheet.Rows[0]["isProductDose"]);
                // Optional column pattern: DBNull.Value maps to false, and any other value goes
                // through Convert.ToBoolean.
                if (AppUI.Data.WinflowsData.FlowSheet.Rows[0]["isProduct1Dose"] == DBNull.Value)
                {
                    isProduct1Dose = false;
                }
                else
                {
                    isProduct1Dose = Convert.ToBoolean(AppUI.Data.WinflowsData.FlowSheet.Rows[0]["isProduct1Dose"]);
                }
                if (AppUI.Data.WinflowsData.FlowSheet.Rows[0]["IsROPumpSpecified"] == DBNull.Value)
                {
                    isROPumpSpec = false;
                }
                else
                {
                    isROPumpSpec = Convert.ToBoolean(AppUI.Data.WinflowsData.FlowSheet.Rows[0]["IsROPumpSpecified"]);
                }
                // Mirrored into Globals so code reading the pump discharge setting there sees the
                // same value as this flag.
                Globals.isPumpDischargePressure = isROPumpSpec;
                if (AppUI.Data.WinflowsData.FlowSheet.Rows[0]["isArgoFeed"] == DBNull.Value)
                {
                    isArgoAnalyzer = false;
                }
                else
                {
                    isArgoAnalyzer = Convert.ToBoolean(AppUI.Data.WinflowsData.FlowSheet.Rows[0]["isArgoFeed"]);
                }
                if (AppUI.Data.WinflowsData.FlowSheet.Rows[0]["isArgoConc"] == DBNull.Value)
                {
                    isArgoConc = false;
                }
                else
                {
                    isArgoConc = Convert.ToBoolean(AppUI.Data.WinflowsData.FlowSheet.Rows[0]["isArgoConc"]);
                }

                isFeedStripper = Convert.ToBoolean(AppUI.Data.WinflowsData.FlowSheet.Rows[0]["isFeedStripper"]);
                isInterStripper = Convert.ToBoolean(AppUI.Data.WinflowsData.FlowSheet.Rows[0]["isInterStripper"]);
                isPreProductStripper = Convert.ToBoolean(AppUI.Data.WinflowsData.FlowSheet.Rows[0]["isPreProductStripper"]);
                isProductStripper = Convert.ToBoolean(AppUI.Data.WinflowsData.FlowSheet.Rows[0]["isProductStripper"]);
                isFeedByPass = Convert.ToBoolean(AppUI.Data.WinflowsData.FlowSheet.Rows[0]["isFeedByPass"]);
                isInterPump = Convert.ToBoolean(AppUI.Data.WinflowsData.FlowSheet.Rows[0]["isInterPump"]);
                isPreProductPump = Convert.ToBoolean(AppUI.Data.WinflowsData.FlowSheet.Rows[0]["isPreProductPump"]);
                if (AppUI.Data.WinflowsData.FlowSheet.Rows[0]["isEDI"] == DBNull.Value)
                {
                    isEDI = false;
                }
                else
                {
                    isEDI = Convert.ToBoolean(AppUI.Data.WinflowsData.FlowSheet.Rows[0]["isEDI"]);
                }
                if (AppUI.Data.WinflowsData.FlowSheet.Rows[0]["isFeedOK"] == DBNull.Value)
                {
                    isFeedOK = false;
                }
                else
                {
                    isFeedOK = Convert.ToBoolean(AppUI.Data.WinflowsData.FlowSheet.Rows[0]["isFeedOK"]);
                }
                if (AppUI.Data.WinflowsData.FlowSheet.Rows[0]["isFlowRateOK"] == DBNull.Value)
                {
                    isFlowRatesOK = false;
                }
                else
                {
                    isFlowRatesOK = Convert.ToBoolean(AppUI.Data.WinflowsData.FlowSheet.Rows[0]["isFlowRateOK"]);
                }
                if (AppUI.Data.WinflowsData.FlowSheet.Rows[0]["isArrayOK"] == DBNull.Value)
                {
                    isArrayOK = false;
                }
                else
                {
                    isArrayOK = Convert.ToBoolean(AppUI.Data.WinflowsData.FlowSheet.Rows[0]["isArrayOK"]);
                }

                if (AppUI.Data.WinflowsData.FlowSheet.Rows[0]["isERI"] == DBNull.Value)
                {
                    isERI = false;
                }
                else
                {
                    isERI = Convert.ToBoolean(AppUI.Data.WinflowsData.FlowSheet.Rows[0]["isERI"]);
                }
                if (AppUI.Data.WinflowsData.FlowSheet.Rows[0]["isTurbo"] == DBNull.Value)
                {
                    isTurbo = false;
                }
                else
                {
                    isTurbo = Convert.ToBoolean(AppUI.Data.WinflowsData.FlowSheet.Rows[0]["isTurbo"]);
                }
                // A null TurboStage gives stage 0 in Globals.
                if (AppUI.Data.WinflowsData.FlowSheet.Rows[0]["TurboStage"] == DBNull.Value)
                {
                    Globals.TurboOnStage = 0;
                }
                else
                {
                    Globals.TurboOnStage = Convert.ToInt32(AppUI.Data.WinflowsData.FlowSheet.Rows[0]["TurboStage"]);
                }
                if (AppUI.Data.WinflowsData.FlowSheet.Rows[0]["isPelton"] == DBNull.Value)
                {
                    isPelton = false;
                }
                else
                {
                    isPelton = Convert.ToBoolean(AppUI.Data.WinflowsData.FlowSheet.Rows[0]["isPelton"]);
                }
                // Example: a stored FeedSource of 2 sets FeedSource and Globals.SelWaterIndex to
                // 2. A stored 0 leaves FeedSource at its earlier value, which is still copied into
                // SelWaterIndex.
                if (AppUI.Data.WinflowsData.WaterAnalysis.Rows.Count > 0)
                {
                    if (Utility.Utilities.GetValue(AppUI.Data.WinflowsData.WaterAnalysis.Rows[0]["FeedSource"]) > 0)
                    {
                        FeedSource = Convert.ToInt32(AppUI.Data.WinflowsData.WaterAnalysis.Rows[0]["FeedSource"]);
                    }
                    Globals.SelWaterIndex = FeedSource;
                }
                else
                {
                    // Globals.SelWaterIndex is not touched here, so it keeps its earlier value.
                    FeedSource = 4;
                }
                if (AppUI.Data.WinflowsData.WaterAnalysis.Rows.Count > 0)
                {
                    // The stored temperature is converted to the display unit chosen by TempUnit.
                    // The per-pass temperatures below are built from this value, so it must be set
                    // first.
                    Globals.FeedTemp = Utility.Utilities.GetValue(UnitHelper.ToExtTemp(Convert.ToDouble(AppUI.Data.WinflowsData.WaterAnalysis.Rows[0]["Temperature"]), UnitHelper.TempUnit));
                }
                if (WinflowsData.FlowSheet.Rows[0]["isCF"] == DBNull.Value)
                {
                    isCF = false;
                }
                else
                {
                    isCF = Convert.ToBoolean(AppUI.Data.WinflowsData.FlowSheet.Rows[0]["isCF"]);
                }
                if (WinflowsData.FlowSheet.Rows[0]["isPermeateRecycle"] == DBNull.Value)
                {
                    isPermeateRecycle = false;
                }
                else
                {
                    isPermeateRecycle = Convert.ToBoolean(AppUI.Data.WinflowsData.FlowSheet.Rows[0]["isPermeateRecycle"]);
                }
                // Unlike the other optional flags, a null isDAPC means true.
                if (WinflowsData.FlowSheet.Rows[0]["isDAPC"] == DBNull.Value)
                {
                    Globals.isDAPC = true;
                }
                else
                {
                    Globals.isDAPC = Convert.ToBoolean(AppUI.Data.WinflowsData.FlowSheet.Rows[0]["isDAPC"]);
                }
                // Any exception in this section is swallowed. For example, an ROData table with
                // one row under a two-pass design throws on Rows[1], and RO2Temp keeps its earlier
                // value.
                try
                {
                    if (WinflowsData.ROData.Rows.Count>0)
                    {
                        // The first pass always runs at the feed temperature.
                        Globals.RO1Temp = Globals.FeedTemp;
                        float roTempDiff = 0;
                        if (isTwoPass || isTwoStage)
                        {
                            // Row 1 stores the second pass temperature as a difference from the
                            // feed. With a stored difference of 3, RO2Temp is FeedTemp plus that 3
                            // after ToExtTempDiff converts it for the display unit. A null
                            // difference gives RO2Temp equal to RO1Temp.
                            if (WinflowsData.ROData.Rows[1]["Temperature"] != DBNull.Value)
                            {
                                roTempDiff = Utility.Utilities.GetValue(WinflowsData.ROData.Rows[1]["Temperature"]);
                                Globals.RO2Temp = Globals.FeedTemp + Globals.ToExtTempDiff(roTempDiff);
                            }
                            else
                            {
                                Globals.RO2Temp = Globals.RO1Temp;
                            }
                        }
                        // This is a separate if rather than an else, so if both a two-pass or
                        // two-stage flag and a three-pass flag are set, RO2Temp is computed twice
                        // from the same row with the same result.
                        if (isThreePass || isThreePassInter)
                        {
                            if (WinflowsData.ROData.Rows[1]["Temperature"] != DBNull.Value)
                            {
                                roTempDiff = Utility.Utilities.GetValue(WinflowsData.ROData.Rows[1]["Temperature"]);
                                Globals.RO2Temp = Globals.FeedTemp + Globals.ToExtTempDiff(roTempDiff);
                            }
                            else
                            {
                                Globals.RO2Temp = Globals.RO1Temp;
                            }
                            // Row 2 holds the third pass difference, read the same way as row 1,
                            // and a three-pass design needs at least three ROData rows to reach
                            // it.
                            if (WinflowsData.ROData.Rows[2]["Temperature"] != DBNull.Value)
                            {
                                roTempDiff = Utility.Utilities.GetValue(WinflowsData.ROData.Rows[2]["Temperature"]);
                                Globals.RO3Temp = Globals.FeedTemp + Globals.ToExtTempDiff(roTempDiff);
                            }
                            else
                            {
                                // A null third-pass difference falls back to FeedTemp, which has
                                // the same value as RO1Temp here.
                                Globals.RO3Temp = Globals.FeedTemp;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    
                }
            }
            else
            {
                // An empty flowsheet table means there is no saved design, so every flag and
                // chemical setting goes back to its default.
                ResetFlowSheet();
            }
        }

    }
}
