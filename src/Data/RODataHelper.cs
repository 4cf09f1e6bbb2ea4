using System;
using System.Data;
using System.Windows.Forms;

using AppUI.Utility;

namespace AppUI.Data
{
    /// <summary>
    /// Helper class that encapsulates access to RO element-based data.
    /// </summary>
    internal static class RODataHelper
    {
        /// <summary>
        /// RO data structure.
        /// </summary>
        public static ROData[] roData;

        public const short BANK_1 = ArrayCalculation.BANK_1;
        public const short ELEMENT_1 = ArrayCalculation.MOD_1;

        /// <summary>
        /// Initialize the RO data structure to a known state.
        /// </summary>
        static RODataHelper()
        {
            // Three passes are always allocated, each built with ROData(6), so the accessors never
            // meet a null entry, even before InitROData runs.
            roData = new ROData[3];

            // The same three-pass layout is rebuilt in InitROData, so the two places must stay in
            // step.
            for (int i = 0; i < 3; i++)
                roData[i] = new ROData(6);
        }

        /// <summary>
        /// Initialize the RO structure based on what is read from the flowsheet data tables.
        /// </summary>
        public static void InitROData()
        {
            // reset the data structure.
            for (int i = 0; i < 3; i++)
                roData[i] = new ROData(6);
           
             // This stays 0 when no flowsheet flag is set, so the loop below is skipped and all
             // three passes keep their fresh default state.
             int stages = 0;
            try
            {
               // The flags are tested in this order and the first match wins. A single-stage
               // flowsheet gives 1 pass even if a two- or three-pass flag is also set.
               if (FlowsheetData.isSingleStage)
                { stages = 1; }
                else if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage)
                { stages = 2; }
                else if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
                { stages = 3; }
                
                // Tables and columns number passes from 1, while the array counts from 0. Here
                // strs 0, 1 and 2 stand for passes 1, 2 and 3.
                for (int strs = 0; strs < stages; strs++)
                {
                    // The lookup goes by the ROData table's primary key. A missing pass row leaves
                    // that array entry in its reset state and raises no error.
                    DataRow rowData = WinflowsData.ROData.Rows.Find(strs + 1);
                    if (rowData != null)
                    {
                        // The columns read without a DBNull test must hold a value. A null there
                        // makes Convert or GetValue fail, and the catch below then stops the whole
                        // load.
                        roData[strs].pass = Convert.ToInt32(rowData["pass"]);
                        // Recovery comes from the first FlowSpecification row, not from the pass
                        // row. The column name carries the 1-based pass, so strs 1 reads
                        // "recovery2".
                        roData[strs].recovery = Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["recovery" + (strs + 1)]);
                        roData[strs].fluxDecline = Utilities.GetValue(rowData["FluxDecline"]);
                        // A null SplitSpec is read as false, so a pass with no split setting
                        // counts as not split.
                        if (rowData["SplitSpec"].Equals(DBNull.Value))
                            roData[strs].splitSpec = false;
                        else
                            roData[strs].splitSpec = Convert.ToBoolean(rowData["SplitSpec"]);
                        // A null split flow defaults to 0.
                        if (rowData["SplitFlow"].Equals(DBNull.Value))
                            roData[strs].splitFlow = 0.0f;
                        else
                            roData[strs].splitFlow = Utilities.GetValue(rowData["SplitFlow"]);
                        // A null split product defaults to 0.
                        if (rowData["SplitProduct"].Equals(DBNull.Value))
                            roData[strs].splitProduct = 0.0f;
                        else
                            roData[strs].splitProduct = Utilities.GetValue(rowData["SplitProduct"]);
                        // A null machine model becomes an empty string, so later code never sees
                        // null here.
                        if (rowData["ROMachine"].Equals(DBNull.Value))
                            roData[strs].ROMachModel = string.Empty;
                        else
                            roData[strs].ROMachModel = rowData["ROMachine"].ToString();
                        // A null temperature defaults to 0. This value is per pass, so later
                        // passes can hold a different temperature.
                        if (rowData["Temperature"].Equals(DBNull.Value))
                            roData[strs].Temperature = 0.0f;
                        else
                            roData[strs].Temperature = Utilities.GetValue(rowData["Temperature"]);
                        // numBanks must be set before the stage loop, because the loop bound and
                        // every stage range check read it through GetRONumBanks.
                        roData[strs].numBanks =
                            Convert.ToInt32(rowData["numbanks"]);
                        // The feed stream ID goes through GetValue before the integer conversion,
                        // unlike the permeate and concentrate IDs, which are converted directly.
                        roData[strs].feedStreamID =
                            Convert.ToInt32(Utilities.GetValue(rowData["FeedStreamID"]));
                        // The stream IDs tie this pass to streams in the flowsheet tables.
                        roData[strs].permStreamID =
                            Convert.ToInt32(rowData["PermStreamID"]);
                        roData[strs].concStreamID =
                            Convert.ToInt32(rowData["ConcStreamID"]);

                        // Stages are read only up to numBanks. Any stage slots above that count
                        // keep their defaults and are rejected by the range checks in the
                        // accessors.
                        for (int i = 0; i < GetRONumBanks(roData[strs]); i++)
                        {
                            // Stage rows are keyed by pass and stage together.
                            DataRow elementRow;

                            // locate the Stage row.
                            object[] key = new object[2];
                            // Both key parts are 1-based. Pass 2, stage 3 looks up {2, 3}, and
                            // that row lands in roData[1].stage[2].
                            key[0] = (strs + 1);
                            // This is the 1-based stage number within the pass.
                            key[1] = (i + 1);

                            // A missing stage row leaves that stage at its defaults, with no
                            // error.
                            elementRow = WinflowsData.ROElementData.Rows.Find(key);
                            // Only a stage that has a row gets its vessels, elements and module
                            // IDs. Other stages report 0 elements, so their module accessors
                            // reject every index.
                            if (elementRow != null)
                            {
                                // The stored stage number comes from the row itself, not from the
                                // loop index.
                                roData[strs].stage[i].stage = Convert.ToInt32(elementRow["stage"]);
                                // This is the vessel count for this stage.
                                roData[strs].stage[i].numVessels = Convert.ToInt32(elementRow["Vessel"]);
                                // numElements is the upper bound that every module accessor
                                // checks, and it also bounds the module loop below.
                                roData[strs].stage[i].numElements = Convert.ToInt32(elementRow["Element"]);
                                // One element ID applies to the whole stage and is copied into
                                // each module below.
                                roData[strs].stage[i].elementID = Convert.ToInt32(elementRow["ElementID"]);
                                // These values are inputs stored per stage. The getters and
                                // setters further down work on them by 0-based stage index.
                                roData[strs].stage[i].age = Utilities.GetValue(elementRow["age"]);
                                // Back pressure is loaded from the table as an input.
                                roData[strs].stage[i].backPress = Utilities.GetValue(elementRow["BackPressure"]);
                                // The boost is stored from the PressureBoost column.
                                roData[strs].stage[i].boost = Utilities.GetValue(elementRow["PressureBoost"]);
                                // The interstage drop is stored from the PressureDrop column,
                                // while dp below is a separate field.
                                roData[strs].stage[i].interStageDP = Utilities.GetValue(elementRow["PressureDrop"]);
                                // dp is not loaded from the table. It starts at 0 on every load
                                // and is filled only through SetROStageDP.
                                roData[strs].stage[i].dp = 0.0f;

                                // APC
                                roData[strs].stage[i].aValue = Utilities.GetValue(elementRow["AValueAPC"]);
                                // The A value and the B value are loaded together from the APC
                                // columns.
                                roData[strs].stage[i].bValue = Utilities.GetValue(elementRow["BValueAPC"]);

                                // sync up the module element ID with the stage.
                                for (int j = 0; j < roData[strs].stage[i].numElements; j++)
                                {
                                    // Modules 0 to numElements-1 all take the stage's element ID.
                                    // If the ID changes later, these module numbers are not
                                    // updated until the next load.
                                    roData[strs].stage[i].module[j].moduleNum = roData[strs].stage[i].elementID;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Any failure during the load only shows a message and returns. Passes read before
                // the failure keep their loaded values, and later passes keep their reset state.
                MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Gets the recovery value from RO data.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <returns>
        /// The recovery value.
        /// </returns>
        public static float GetRORecovery(ROData data)
        {
            // Recovery is a per-pass value, taken from FlowSpecification during the load.
            return data.recovery;
        }

        /// <summary>
        /// Gets the fouling value from RO data.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <returns>
        /// The fouling value.
        /// </returns>
        public static float GetROFouling(ROData data)
        {
            // Fouling is stored as the pass's flux decline value.
            return data.fluxDecline;
        }

        /// <summary>
        /// Gets the feed stream ID from RO data.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <returns>
        /// The feed stream ID.
        /// </returns>
        public static int GetROFeedStream(ROData data)
        {
            // This returns the feed stream ID stored for the pass.
            return data.feedStreamID;
        }

        /// <summary>
        /// Gets the permeate stream ID from RO data.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <returns>
        /// The permeate stream ID.
        /// </returns>
        public static int GetROPermStream(ROData data)
        {
            // This returns the permeate stream ID stored for the pass.
            return data.permStreamID;
        }

        /// <summary>
        /// Gets the concentrate stream ID from RO data.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <returns>
        /// The concentrate stream ID.
        /// </returns>
        public static int GetROConcStream(ROData data)
        {
            // This returns the concentrate stream ID stored for the pass.
            return data.concStreamID;
        }

        /// <summary>
        /// Gets the number of stages from RO data.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <returns>
        /// The number of stages.
        /// </returns>
        public static int GetRONumBanks(ROData data)
        {
            // numBanks is the number of stages in the pass and the exclusive upper bound for every
            // stage index in this class.
            return data.numBanks;
        }

        /// <summary>
        /// Gets the permeate flow from RO data.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <returns>
        /// The permeate flow.
        /// </returns>
        public static float GetROPermFlow(ROData data)
        {
            // This returns the pass-level permeate flow, which is separate from the per-stage
            // permFlow.
            return data.permFlow;
        }

        /// <summary>
        /// Gets the temperature from RO data.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <returns>
        /// The temperature.
        /// </returns>
        public static float GetROTemp(ROData data)
        {
            // This returns the temperature stored for the pass.
            return data.Temperature;
        }

        /// <summary>
        /// Gets the feed pressure for RO stage.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <returns>
        /// The feed pressure.
        /// </returns>
        public static float GetROFeedPress(ROData data)
        {
            // The pass feed pressure is read from the first stage, index 0.
            return data.stage[0].feedPress;
        }

        /// <summary>
        /// Sets the permeate flow in the RO data.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="value">
        /// The value to set into the permeate flow placeholder.
        /// </param>
        public static void SetROPermFlow(ref ROData data, float value)
        {
            // The ref parameter lets the change reach the caller's variable.
            data.permFlow = value;
        }

        /// <summary>
        /// Sets the temperature in the RO data.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="value">
        /// The value to set into the temperature placeholder.
        /// </param>
        public static void SetROTemp(ref ROData data, float value)
        {
            // The ref parameter lets the change reach the caller's variable.
            data.Temperature = value;
        }

        /// <summary>
        /// Sets the recovery in the RO data.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="value">
        /// The value to set into the recovery placeholder.
        /// </param>
        public static void SetRORecovery(ref ROData data, float value)
        {
            // The ref parameter lets the change reach the caller's variable.
            data.recovery = value;
        }

        /// <summary>
        /// Sets the fouling in the RO data.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="value">
        /// The value to set into the fouling placeholder.
        /// </param>
        public static void SetROFouling(ref ROData data, float value)
        {
            // Fouling is written into the flux decline field.
            data.fluxDecline = value;
        }

        /// <summary>
        /// Sets the feed stream ID in the RO data.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="value">
        /// The value to set into the feed stream ID placeholder.
        /// </param>
        public static void SetROFeedStream(ref ROData data, int value)
        {
            // The ref parameter lets the change reach the caller's variable.
            data.feedStreamID = value;
        }

        /// <summary>
        /// Sets the permeate stream ID in the RO data.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="value">
        /// The value to set into the permeate stream ID placeholder.
        /// </param>
        public static void SetROPermStream(ref ROData data, int value)
        {
            // The ref parameter lets the change reach the caller's variable.
            data.permStreamID = value;
        }

        /// <summary>
        /// Sets the concentrate stream ID in the RO data.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="value">
        /// The value to set into the concentrate stream ID placeholder.
        /// </param>
        public static void SetROConcStream(ref ROData data, int value)
        {
            // The ref parameter lets the change reach the caller's variable.
            data.concStreamID = value;
        }

        /// <summary>
        /// Sets the feed pressure in the RO data.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="value">
        /// The value to set the feed pressure placeholder.
        /// </param>
        public static void SetROFeedPress(ref ROData data, float value)
        {
            // This writes the pass-level feedPress field.
            data.feedPress = value;
        }

        /// <summary>
        /// Gets the number of vessels for a given stage.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <returns>
        /// The number of vessels.
        /// </returns>
        public static int GetROStageVessels(ROData data, int stage)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data))
                return 0;

            // Stage indexes are 0-based. Any index outside 0 to numBanks-1 gives 0 instead of an
            // exception.
            return data.stage[stage].numVessels;
        }

        /// <summary>
        /// Gets the number of elements for a given stage.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <returns>
        /// The number of elements.
        /// </returns>
        public static int GetROStageElements(ROData data, int stage)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data))
                return 0;

            // This value is also the bound used by all module accessors for this stage.
            return data.stage[stage].numElements;
        }

        /// <summary>
        /// Gets the element ID for a given stage.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <returns>
        /// The element ID.
        /// </returns>
        public static int GetROStageElementID(ROData data, int stage)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data))
                return 0;

            // An out-of-range stage gives 0, so 0 cannot be told apart from a stage that is out of
            // range.
            return data.stage[stage].elementID;
        }

        /// <summary>
        /// Gets the element age for a given stage.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <returns>
        /// The element age.
        /// </returns>
        public static float GetROStageElementAge(ROData data, int stage)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data))
                return 0.0f;

            // An out-of-range stage gives 0.
            return data.stage[stage].age;
        }

        /// <summary>
        /// Gets the inter-stage boost for a given stage.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <returns>
        /// The inter-stage boost value.
        /// </returns>
        public static float GetROStageIBBoost(ROData data, int stage)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data))
                return 0.0f;

            // An out-of-range stage gives 0.
            return data.stage[stage].boost;
        }

        /// <summary>
        /// Gets the back pressure for a given stage.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <returns>
        /// The back pressure value.
        /// </returns>
        public static float GetROStageBackPress(ROData data, int stage)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data))
                return 0.0f;

            // An out-of-range stage gives 0.
            return data.stage[stage].backPress;
        }

        /// <summary>
        /// Gets the interstage pressure drop for a given stage.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <returns>
        /// The inter-stage pressure drop.
        /// </returns>
        public static float GetROStageDP(ROData data, int stage)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data))
                return 0.0f;

            // This returns the dp field, which the load resets to 0, not the PressureDrop column.
            return data.stage[stage].dp;
        }

        // APC
        public static float GetROStageAValue(ROData data, int stage)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data))
                return 0.0f;

            // An out-of-range stage gives 0.
            return data.stage[stage].aValue;
        }

        // APC
        public static float GetROStageBValue(ROData data, int stage)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data))
                return 0.0f;

            // An out-of-range stage gives 0.
            return data.stage[stage].bValue;
        }

        /// <summary>
        /// Gets the feed flow for a given stage.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <returns>
        /// The feed flow.
        /// </returns>
        public static float GetROStageFeedFlow(ROData data, int stage)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data))
                return 0.0f;

            // An out-of-range stage gives 0.
            return data.stage[stage].feedFlow;
        }

        /// <summary>
        /// Gets the permeate flow for a given stage.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <returns>
        /// The permeate flow.
        /// </returns>
        public static float GetROStagePermFlow(ROData data, int stage)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data))
                return 0.0f;

            // An out-of-range stage gives 0.
            return data.stage[stage].permFlow;
        }

        /// <summary>
        /// Gets the concentrate flow for a given stage.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <returns>
        /// The concentrate flow.
        /// </returns>
        public static float GetROStageConcFlow(ROData data, int stage)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data))
                return 0.0f;

            // An out-of-range stage gives 0.
            return data.stage[stage].concFlow;
        }

        /// <summary>
        /// Gets the feed pressure for a given stage.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <returns>
        /// The feed pressure.
        /// </returns>
        public static float GetROStageFeedPress(ROData data, int stage)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data))
                return 0.0f;

            // An out-of-range stage gives 0.
            return data.stage[stage].feedPress;
        }

        /// <summary>
        /// Gets the array of feed ion concentrations for a given stage.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <returns>
        /// The array of feed ion concentrations.
        /// </returns>
        public static double[] GetROStageFeedIons(ROData data, int stage)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data))
                return new double[34];

            // In range, the stored array itself is returned, so the caller's writes change the
            // stage data. Out of range, the caller gets a new zero-filled array of 34 that is tied
            // to nothing.
            return data.stage[stage].feedIons;
        }

        /// <summary>
        /// Gets the array of permeate ion concentrations for a given stage.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <returns>
        /// The array of permeate ion concentrations.
        /// </returns>
        public static double[] GetROStagePermIons(ROData data, int stage)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data))
                return new double[34];

            // In range, the stored array is returned, not a copy. Out of range, a new array of 34
            // zeros is returned.
            return data.stage[stage].permIons;
        }

        /// <summary>
        /// Gets the array of concentrate ion concentrations for a given stage.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <returns>
        /// The array of concentrate ion concentrations.
        /// </returns>
        public static double[] GetROStageConcIons(ROData data, int stage)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data))
                return new double[34];

            // In range, the stored array is returned, not a copy. Out of range, a new array of 34
            // zeros is returned.
            return data.stage[stage].concIons;
        }

        /// <summary>
        /// Gets the concentrate pressure for a given stage.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <returns>
        /// The concentrate pressure.
        /// </returns>
        public static float GetROStageConcPress(ROData data, int stage)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data))
                return 0.0f;

            // An out-of-range stage gives 0.
            return data.stage[stage].concPress;
        }

        /// <summary>
        /// Sets the element age for a given stage.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <param name="value">
        /// The value to set.
        /// </param>
        public static void SetROStageElementAge(ref ROData data, int stage, float value)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data))
                return;

            // An out-of-range stage is ignored, with no error.
            data.stage[stage].age = value;
        }

        /// <summary>
        /// Sets the inter-stage boost for a given stage.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <param name="value">
        /// The value to set.
        /// </param>
        public static void SetROStageElementIBBoost(ref ROData data, int stage, float value)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data))
                return;

            // This writes the same boost field that the load fills from PressureBoost.
            data.stage[stage].boost = value;
        }

        /// <summary>
        /// Sets the back pressure for a given stage.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <param name="value">
        /// The value to set.
        /// </param>
        public static void SetROStageBackPress(ref ROData data, int stage, float value)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data))
                return;

            // An out-of-range stage is ignored, with no error.
            data.stage[stage].backPress = value;
        }

        /// <summary>
        /// Sets the interstage pressure drop for a given stage.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <param name="value">
        /// The value to set.
        /// </param>
        public static void SetROStageDP(ref ROData data, int stage, float value)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data))
                return;

            // This is the only place shown that gives dp a value other than the load's 0.
            data.stage[stage].dp = value;
        }

        // APC
        public static void SetROStageAValue(ref ROData data, int stage, float value)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data))
                return;

            // An out-of-range stage is ignored, with no error.
            data.stage[stage].aValue = value;
        }

        /// <summary>
        /// Sets the feed flow for a given stage.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <param name="value">
        /// The value to set.
        /// </param>
        public static void SetROStageFeedFlow(ref ROData data, int stage, float value)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data))
                return;

            // An out-of-range stage is ignored, with no error.
            data.stage[stage].feedFlow = value;
        }

        /// <summary>
        /// Sets the permeate flow for a given stage.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <param name="value">
        /// The value to set.
        /// </param>
        public static void SetROStagePermFlow(ref ROData data, int stage, float value)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data))
                return;

            // This writes the per-stage permeate flow, not the pass-level value.
            data.stage[stage].permFlow = value;
        }

        /// <summary>
        /// Sets the concentrate flow for a given stage.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <param name="value">
        /// The value to set.
        /// </param>
        public static void SetROStageConcFlow(ref ROData data, int stage, float value)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data))
                return;

            // An out-of-range stage is ignored, with no error.
            data.stage[stage].concFlow = value;
        }

        /// <summary>
        /// Sets the feed pressure for a given stage.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <param name="value">
        /// The value to set.
        /// </param>
        public static void SetROStageFeedPress(ref ROData data, int stage, float value)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data))
                return;

            // This writes the stage's feed pressure. The pass-level feed pressure getter reads
            // this field for stage 0.
            data.stage[stage].feedPress = value;
        }

        /// <summary>
        /// Sets the array of feed ion concentrations for a given stage.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <param name="value">
        /// The value to set.
        /// </param>
        public static void SetROStageFeedIons(ref ROData data, int stage, double[] value)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data))
                return;

            // The values are copied into the existing array, so the caller keeps ownership of
            // value. Array.Copy throws if value is longer than the stored array, and a shorter
            // value leaves the trailing entries unchanged.
            Array.Copy(value, data.stage[stage].feedIons, value.Length);
        }

        /// <summary>
        /// Sets the array of permeate ion concentrations for a given stage.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <param name="value">
        /// The value to set.
        /// </param>
        public static void SetROStagePermIons(ref ROData data, int stage, double[] value)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data))
                return;

            // The values are copied, not the reference. The same length rules as for the feed ions
            // apply.
            Array.Copy(value, data.stage[stage].permIons, value.Length);
        }

        /// <summary>
        /// Sets the array of concentrate ion concentrations for a given stage.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <param name="value">
        /// The value to set.
        /// </param>
        public static void SetROStageConcIons(ref ROData data, int stage, double[] value)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data))
                return;

            // The values are copied, not the reference. The same length rules as for the feed ions
            // apply.
            Array.Copy(value, data.stage[stage].concIons, value.Length);
        }

        /// <summary>
        /// Sets the concentrate pressure for a given stage.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <param name="value">
        /// The value to set.
        /// </param>
        public static void SetROStageConcPress(ref ROData data, int stage, float value)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data))
                return;

            // An out-of-range stage is ignored, with no error.
            data.stage[stage].concPress = value;
        }

        /// <summary>
        /// Gets the feed flow for a given stage and module.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <param name="module">
        /// The module number.
        /// </param>
        /// <returns>
        /// The feed flow.
        /// </returns>
        public static float GetROModuleFeedFlow(ROData data, int stage, int module)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data)
                || module < 0 || module >= GetROStageElements(data, stage))
                return 0.0f;

            // The module index is 0-based and must be below the stage's numElements. For example,
            // with 7 elements, module 7 gives 0.
            return data.stage[stage].module[module].feedFlow;
        }

        /// <summary>
        /// Gets the permeate flow for a given stage and module.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <param name="module">
        /// The module number.
        /// </param>
        /// <returns>
        /// The permeate flow.
        /// </returns>
        public static float GetROModulePermFlow(ROData data, int stage, int module)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data)
                || module < 0 || module >= GetROStageElements(data, stage))
                return 0.0f;

            // An out-of-range stage or module gives 0.
            return data.stage[stage].module[module].permFlow;
        }

        /// <summary>
        /// Gets the feed pressure for a given stage and module.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <param name="module">
        /// The module number.
        /// </param>
        /// <returns>
        /// The feed pressure.
        /// </returns>
        public static float GetROModuleFeedPress(ROData data, int stage, int module)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data)
                || module < 0 || module >= GetROStageElements(data, stage))
                return 0.0f;

            // An out-of-range stage or module gives 0.
            return data.stage[stage].module[module].feedPress;
        }

        /// <summary>
        /// Gets the net pressure for a given stage and module.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <param name="module">
        /// The module number.
        /// </param>
        /// <returns>
        /// The net pressure.
        /// </returns>
        public static float GetROModuleNetPress(ROData data, int stage, int module)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data)
                || module < 0 || module >= GetROStageElements(data, stage))
                return 0.0f;

            // An out-of-range stage or module gives 0.
            return data.stage[stage].module[module].netPress;
        }

        /// <summary>
        /// Gets the flux for a given stage and module.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <param name="module">
        /// The module number.
        /// </param>
        /// <returns>
        /// The flux.
        /// </returns>
        public static double GetROModuleFlux(ROData data, int stage, int module)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data)
                || module < 0 || module >= GetROStageElements(data, stage))
                return 0.0;

            // Flux is the only module value held as a double.
            return data.stage[stage].module[module].flux;
        }

        /// <summary>
        /// Gets the permeate TDS for a given stage and module.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <param name="module">
        /// The module number.
        /// </param>
        /// <returns>
        /// The permeate TDS.
        /// </returns>
        public static float GetROModulePermTDS(ROData data, int stage, int module)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data)
                || module < 0 || module >= GetROStageElements(data, stage))
                return 0;

            // An out-of-range stage or module gives 0.
            return data.stage[stage].module[module].permTDS;
        }

        /// <summary>
        /// Gets the feed pH for a given stage and module.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <param name="module">
        /// The module number.
        /// </param>
        /// <returns>
        /// The feed pH.
        /// </returns>
        public static float GetROModuleFeedPH(ROData data, int stage, int module)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data)
                || module < 0 || module >= GetROStageElements(data, stage))
                return 0.0f;

            // An out-of-range stage or module gives 0. That 0 is also a possible pH value, so it
            // cannot be told apart from a real reading.
            return data.stage[stage].module[module].feedPH;
        }

        /// <summary>
        /// Gets the permeate pH for a given stage and module.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <param name="module">
        /// The module number.
        /// </param>
        /// <returns>
        /// The permeate pH.
        /// </returns>
        public static float GetROModulePermPH(ROData data, int stage, int module)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data)
                || module < 0 || module >= GetROStageElements(data, stage))
                return 0.0f;

            // An out-of-range stage or module gives 0.
            return data.stage[stage].module[module].permPH;
        }

        /// <summary>
        /// Gets the concentrate pH for a given stage and module.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <param name="module">
        /// The module number.
        /// </param>
        /// <returns>
        /// The concentrate pH.
        /// </returns>
        public static float GetROModuleConcPH(ROData data, int stage, int module)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data)
                || module < 0 || module >= GetROStageElements(data, stage))
                return 0.0f;

            // An out-of-range stage or module gives 0.
            return data.stage[stage].module[module].concPH;
        }

        /// <summary>
        /// Gets the pressure drop for a given stage and module.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <param name="module">
        /// The module number.
        /// </param>
        /// <returns>
        /// The pressure drop.
        /// </returns>
        public static float GetROModuleDP(ROData data, int stage, int module)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data)
                || module < 0 || module >= GetROStageElements(data, stage))
                return 0.0f;

            // An out-of-range stage or module gives 0.
            return data.stage[stage].module[module].dp;
        }

        /// <summary>
        /// Gets the beta value for a given stage and module.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <param name="module">
        /// The module number.
        /// </param>
        /// <returns>
        /// The beta value.
        /// </returns>
        public static float GetROModuleBeta(ROData data, int stage, int module)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data)
                || module < 0 || module >= GetROStageElements(data, stage))
                return 0.0f;

            // An out-of-range stage or module gives 0.
            return data.stage[stage].module[module].beta;
        }

        /// <summary>
        /// Gets the feed stream alkalinity for RO data for a given stage and module.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <param name="module">
        /// The module number.
        /// </param>
        /// <returns>
        /// The feed stream alkalinity.
        /// </returns>
        public static float GetROModuleFeedAlkalinity(ROData data, int stage, int module)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data)
                || module < 0 || module >= GetROStageElements(data, stage))
                return 0.0f;

            // An out-of-range stage or module gives 0.
            return data.stage[stage].module[module].feedAlkalinity;
        }

        /// <summary>
        /// Gets the concentrate alkalinity for RO data for a given stage and module.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <param name="module">
        /// The module number.
        /// </param>
        /// <returns>
        /// The concentrate alkalinity.
        /// </returns>
        public static float GetROModuleConcAlkalinity(ROData data, int stage, int module)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data)
                || module < 0 || module >= GetROStageElements(data, stage))
                return 0.0f;

            // An out-of-range stage or module gives 0.
            return data.stage[stage].module[module].concAlkalinity;
        }

        /// <summary>
        /// Gets the permeate stream alkalinity for RO data for a given stage and module.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <param name="module">
        /// The module number.
        /// </param>
        /// <returns>
        /// The permeate stream alkalinity.
        /// </returns>
        public static float GetROModulePermAlkalinity(ROData data, int stage, int module)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data)
                || module < 0 || module >= GetROStageElements(data, stage))
                return 0.0f;

            // An out-of-range stage or module gives 0.
            return data.stage[stage].module[module].permAlkalinity;
        }

        /// <summary>
        /// Gets the feed ion concentrations for a given stage and module.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <param name="module">
        /// The module number.
        /// </param>
        /// <returns>
        /// The feed ion concentrations.
        /// </returns>
        public static double[] GetROModuleFeedIons(ROData data, int stage, int module)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data)
                || module < 0 || module >= GetROStageElements(data, stage))
                return new double[34];

            // In range, the stored array is shared with the caller. Out of range, a new array of
            // 34 zeros is returned.
            return data.stage[stage].module[module].feedIons;
        }

        /// <summary>
        /// Gets the permeate ion concentrations for a given stage and module.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <param name="module">
        /// The module number.
        /// </param>
        /// <returns>
        /// The permeate ion concentrations.
        /// </returns>
        public static double[] GetROModulePermIons(ROData data, int stage, int module)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data)
                || module < 0 || module >= GetROStageElements(data, stage))
                return new double[34];

            // In range, the stored array is shared with the caller. Out of range, a new array of
            // 34 zeros is returned.
            return data.stage[stage].module[module].permIons;
        }

        /// <summary>
        /// Gets the concentrate ion concentrations for a given stage and module.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <param name="module">
        /// The module number.
        /// </param>
        /// <returns>
        /// The concentrate ion concentrations.
        /// </returns>
        public static double[] GetROModuleConcIons(ROData data, int stage, int module)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data)
                || module < 0 || module >= GetROStageElements(data, stage))
                return new double[34];

            // In range, the stored array is shared with the caller. Out of range, a new array of
            // 34 zeros is returned.
            return data.stage[stage].module[module].concIons;
        }

        /// <summary>
        /// Sets the feed flow for a given stage and module.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <param name="module">
        /// The module number.
        /// </param>
        /// <param name="value">
        /// The value to set.
        /// </param>
        public static void SetROModuleFeedFlow(ref ROData data, int stage, int module, float value)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data)
                || module < 0 || module >= GetROStageElements(data, stage))
                return;

            // A write to a module at or above numElements is silently dropped.
            data.stage[stage].module[module].feedFlow = value;
        }

        /// <summary>
        /// Sets the permeate flow for a given stage and module.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <param name="module">
        /// The module number.
        /// </param>
        /// <param name="value">
        /// The value to set.
        /// </param>
        public static void SetROModulePermFlow(ref ROData data, int stage, int module, float value)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data)
                || module < 0 || module >= GetROStageElements(data, stage))
                return;

            // An out-of-range stage or module is ignored.
            data.stage[stage].module[module].permFlow = value;
        }

        /// <summary>
        /// Sets the feed pressure for a given stage and module.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <param name="module">
        /// The module number.
        /// </param>
        /// <param name="value">
        /// The value to set.
        /// </param>
        public static void SetROModuleFeedPress(ref ROData data, int stage, int module, float value)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data)
                || module < 0 || module >= GetROStageElements(data, stage))
                return;

            // An out-of-range stage or module is ignored.
            data.stage[stage].module[module].feedPress = value;
        }

        /// <summary>
        /// Sets the net pressure for a given stage and module.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <param name="module">
        /// The module number.
        /// </param>
        /// <param name="value">
        /// The value to set.
        /// </param>
        public static void SetROModuleNetPress(ref ROData data, int stage, int module, float value)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data)
                || module < 0 || module >= GetROStageElements(data, stage))
                return;

            // An out-of-range stage or module is ignored.
            data.stage[stage].module[module].netPress = value;
        }

        /// <summary>
        /// Sets the flux for a given stage and module.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <param name="module">
        /// The module number.
        /// </param>
        /// <param name="value">
        /// The value to set.
        /// </param>
        public static void SetROModuleFlux(ref ROData data, int stage, int module, double value)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data)
                || module < 0 || module >= GetROStageElements(data, stage))
                return;

            // An out-of-range stage or module is ignored.
            data.stage[stage].module[module].flux = value;
        }

        /// <summary>
        /// Sets the permeate tds for a given stage and module.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <param name="module">
        /// The module number.
        /// </param>
        /// <param name="value">
        /// The value to set.
        /// </param>
        public static void SetROModulePermTDS(ref ROData data, int stage, int module, float value)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data)
                || module < 0 || module >= GetROStageElements(data, stage))
                return;

            // An out-of-range stage or module is ignored.
            data.stage[stage].module[module].permTDS = value;
        }

        /// <summary>
        /// Sets the feed pH for a given stage and module.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <param name="module">
        /// The module number.
        /// </param>
        /// <param name="value">
        /// The value to set.
        /// </param>
        public static void SetROModuleFeedPH(ref ROData data, int stage, int module, float value)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data)
                || module < 0 || module >= GetROStageElements(data, stage))
                return;

            // An out-of-range stage or module is ignored.
            data.stage[stage].module[module].feedPH = value;
        }

        /// <summary>
        /// Sets the permeate pH for a given stage and module.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <param name="module">
        /// The module number.
        /// </param>
        /// <param name="value">
        /// The value to set.
        /// </param>
        public static void SetROModulePermPH(ref ROData data, int stage, int module, float value)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data)
                || module < 0 || module >= GetROStageElements(data, stage))
                return;

            // An out-of-range stage or module is ignored.
            data.stage[stage].module[module].permPH = value;
        }

        /// <summary>
        /// Sets the concentrate pH for a given stage and module.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <param name="module">
        /// The module number.
        /// </param>
        /// <param name="value">
        /// The value to set.
        /// </param>
        public static void SetROModuleConcPH(ref ROData data, int stage, int module, float value)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data)
                || module < 0 || module >= GetROStageElements(data, stage))
                return;

            // An out-of-range stage or module is ignored.
            data.stage[stage].module[module].concPH = value;
        }

        /// <summary>
        /// Sets the pressure drop for a given stage and module.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <param name="module">
        /// The module number.
        /// </param>
        /// <param name="value">
        /// The value to set.
        /// </param>
        public static void SetROModuleDP(ref ROData data, int stage, int module, float value)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data)
                || module < 0 || module >= GetROStageElements(data, stage))
                return;

            // An out-of-range stage or module is ignored.
            data.stage[stage].module[module].dp = value;
        }

        /// <summary>
        /// Sets the beta value for a given stage and module.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <param name="module">
        /// The module number.
        /// </param>
        /// <param name="value">
        /// The value to set.
        /// </param>
        public static void SetROModuleBeta(ref ROData data, int stage, int module, float value)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data)
                || module < 0 || module >= GetROStageElements(data, stage))
                return;

            // An out-of-range stage or module is ignored.
            data.stage[stage].module[module].beta = value;
        }

        /// <summary>
        /// Sets the feed alkalinity for a given stage and module.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <param name="module">
        /// The module number.
        /// </param>
        /// <param name="value">
        /// The value to set.
        /// </param>
        public static void SetROModuleFeedAlkalinity(ref ROData data, int stage, int module,
            float value)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data)
                || module < 0 || module >= GetROStageElements(data, stage))
                return;

            // An out-of-range stage or module is ignored.
            data.stage[stage].module[module].feedAlkalinity = value;
        }

        /// <summary>
        /// Sets the concentrate alkalinity for a given stage and module.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <param name="module">
        /// The module number.
        /// </param>
        /// <param name="value">
        /// The value to set.
        /// </param>
        public static void SetROModuleConcAlkalinity(ref ROData data, int stage, int module,
            float value)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data)
                || module < 0 || module >= GetROStageElements(data, stage))
                return;

            // An out-of-range stage or module is ignored.
            data.stage[stage].module[module].concAlkalinity = value;
        }

        /// <summary>
        /// Sets the permeate alkalinity for a given stage and module.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <param name="module">
        /// The module number.
        /// </param>
        /// <param name="value">
        /// The value to set.
        /// </param>
        public static void SetROModulePermAlkalinity(ref ROData data, int stage, int module,
            float value)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data)
                || module < 0 || module >= GetROStageElements(data, stage))
                return;

            // An out-of-range stage or module is ignored.
            data.stage[stage].module[module].permAlkalinity = value;
        }

        /// <summary>
        /// Sets the feed ion concentrations for a given stage and module.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <param name="module">
        /// The module number.
        /// </param>
        /// <param name="value">
        /// The value to set.
        /// </param>
        public static void SetROModuleFeedIons(ref ROData data, int stage, int module,
            double[] value)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data)
                || module < 0 || module >= GetROStageElements(data, stage))
                return;

            // The values are copied into the module's existing array. Array.Copy throws if value
            // is longer than that array, and a shorter value leaves the tail unchanged.
            Array.Copy(value, data.stage[stage].module[module].feedIons, value.Length);
        }

        /// <summary>
        /// Sets the permeate ion concentrations for a given stage and module.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <param name="module">
        /// The module number.
        /// </param>
        /// <param name="value">
        /// The value to set.
        /// </param>
        public static void SetROModulePermIons(ref ROData data, int stage, int module,
            double[] value)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data)
                || module < 0 || module >= GetROStageElements(data, stage))
                return;

            // The values are copied, not the reference. The same length rules apply.
            Array.Copy(value, data.stage[stage].module[module].permIons, value.Length);
        }

        /// <summary>
        /// Sets the concentrate ion concentrations for a given stage and module.
        /// </summary>
        /// <param name="data">
        /// The RO data.
        /// </param>
        /// <param name="stage">
        /// The stage number.
        /// </param>
        /// <param name="module">
        /// The module number.
        /// </param>
        /// <param name="value">
        /// The value to set.
        /// </param>
        public static void SetROModuleConcIons(ref ROData data, int stage, int module,
            double[] value)
        {
            // check ranges.
            if (stage < 0 || stage >= GetRONumBanks(data)
                || module < 0 || module >= GetROStageElements(data, stage))
                return;

            // The values are copied, not the reference. The same length rules apply.
            Array.Copy(value, data.stage[stage].module[module].concIons, value.Length);
        }
    }
}
