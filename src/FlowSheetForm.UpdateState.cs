/*
 * Copies the flowsheet configuration and the calculated flow results between shared data objects
 * and the form. UpdateFlowsheetState writes the current layout, dosing, stripper, pump and
 * energy-recovery flags into the single FlowSheet row with key 1, creating that row on first use.
 * UpdateFlowRates chooses one layout method from the FlowsheetData flags. Each layout method makes
 * sure a FlowSpecification row exists, gets a flat float array from Calculation, converts chosen
 * entries to the display flow unit and writes them to text boxes, labels and string fields, then
 * computes per-array recovery through Globals. UpdateFlowRates then parses the feed, product and
 * concentrate boxes back into Globals, so those values are only current after a layout method has
 * filled the boxes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AppUI.Data;

namespace AppUI
{
    public partial class FlowSheetForm : System.Windows.Forms.Form
    {
        #region Update Flowsheet

        /// <summary>
        /// Mirrors the flowsheet configuration into the FlowSheet table so the rest of the program
        /// reads one row instead of FlowsheetData, Globals and the toolbar buttons separately. Only
        /// row 1 is ever written.
        /// </summary>
        private void UpdateFlowsheetState()
        {
            DataRow drFlowSheet;
            // On an empty table a default row is seeded: key 1 followed by false for every flag
            // column. This lets the Find below succeed on first use.
            if (WinflowsData.FlowSheet.Rows.Count == 0)
            {
                WinflowsData.FlowSheet.Rows.Add(new object[] { 1, false, false, false, false, false, false,
                                                                false,false,false,false,false,false,false,false,false,
                                                                false,false,false,false,false,false,false,false,false,false,
                                                                false,false,false,false,false,false 
                                                                });
            }

            // Find searches by primary key value 1, the same value placed first in the seeded row.
            drFlowSheet = WinflowsData.FlowSheet.Rows.Find(1);

            drFlowSheet["issinglestage"] = FlowsheetData.isSingleStage;
            drFlowSheet["isTwoPass"] = FlowsheetData.isTwoPass;
            drFlowSheet["isTwoStage"] = FlowsheetData.isTwoStage;
            drFlowSheet["isThreePass"] = FlowsheetData.isThreePass;
            drFlowSheet["isThreePassInter"] = FlowsheetData.isThreePassInter;

            drFlowSheet["isFeedPreDose"] = FlowsheetData.isFeedPreDose;
            drFlowSheet["isFeedAfterDose"] = FlowsheetData.isFeedAfterDose;
            drFlowSheet["isInterDose"] = FlowsheetData.isInterDose;
            drFlowSheet["isPreProductDose"] = FlowsheetData.isPreProductDose;
            drFlowSheet["isProductDose"] = FlowsheetData.isProductDose;
            drFlowSheet["isProduct1Dose"] = FlowsheetData.isProduct1Dose;
            drFlowSheet["isFeedStripper"] = FlowsheetData.isFeedStripper;
            drFlowSheet["isInterStripper"] = FlowsheetData.isInterStripper;
            drFlowSheet["isPreProductstripper"] = FlowsheetData.isPreProductStripper;
            drFlowSheet["isProductStripper"] = FlowsheetData.isProductStripper;
            drFlowSheet["isFeedByPass"] = FlowsheetData.isFeedByPass;
            drFlowSheet["isRecycle"] = FlowsheetData.isRecycle;
            drFlowSheet["isInterPump"] = FlowsheetData.isInterPump;
            drFlowSheet["isPreProductPump"] = FlowsheetData.isPreProductPump;
            // EDI, ERI, Turbo and Pelton are taken from the toolbar button check state rather than
            // from FlowsheetData, so they follow whatever the user toggled on the form.
            drFlowSheet["isEDI"] = EDITSButton.Checked;
            drFlowSheet["isFeedOK"] = FlowsheetData.isFeedOK;

            drFlowSheet["isFlowRateOK"] = FlowsheetData.isFlowRatesOK;
            drFlowSheet["isArrayOK"] = FlowsheetData.isArrayOK;

            drFlowSheet["isArgoFeed"] = FlowsheetData.isArgoAnalyzer;
            drFlowSheet["isArgoConc"] = FlowsheetData.isArgoConc;
            drFlowSheet["isERI"] = ERITSButton.Checked;
            drFlowSheet["isTurbo"] = TurboTSButton.Checked;
            // TurboStage is forced to 0 whenever turbo is off, so a stage number left in
            // Globals.TurboOnStage is not stored with turbo unchecked.
            if (TurboTSButton.Checked == false)
            {
                drFlowSheet["TurboStage"] = 0;
            }
            else
            {
                drFlowSheet["TurboStage"] = Globals.TurboOnStage;
            }
            drFlowSheet["isPelton"] = PeltonTSButton.Checked;
            drFlowSheet["isCF"] = FlowsheetData.isCF;
            drFlowSheet["isPermeateRecycle"] = FlowsheetData.isPermeateRecycle;

            // These two values come from Globals, not FlowsheetData, and are stored under the
            // column names shown, which differ from the Globals member names.
            drFlowSheet["isDAPC"] = Globals.isDAPC;
            drFlowSheet["IsROPumpSpecified"] = Globals.isPumpDischargePressure;


        }

        /// <summary>
        /// Refreshes every flow display for the active layout, then stores the displayed feed,
        /// product and concentrate flows in Globals. The layout method must run first, because the
        /// values are parsed from the text boxes it fills.
        /// </summary>
        private void UpdateFlowRates()
        {
            // The checks run in order single stage, two stage, two pass. Any other state,
            // including three pass with feed or inter options, falls through to
            // UpdateThreePassFlows.
            if (FlowsheetData.isSingleStage == true)
            {
                UpdateSingleStageFlows();
            }
            else if (FlowsheetData.isTwoStage == true)
            {
                UpdateTwoStageFlows();
            }
            else if (FlowsheetData.isTwoPass == true)
            {
                UpdateTwoPassFlows();
            }
            else
            {
                UpdateThreePassFlows();
            }
            Globals.FeedOptedFlow = Convert.ToDouble(txtFeedFlow.Text);
            Globals.ProdOptedFlow = Convert.ToDouble(txtProduct.Text);
            Globals.ConcOptedFlow = Convert.ToDouble(txtConcentrate.Text);
        }

        /// <summary>
        /// Shows single-stage flows. Per the code's own comments, index 0 is feed, 1 bypass, 6 RO1
        /// feed, 7 recycle, 8 pass 1 concentrate, 10 RO1 permeate, 11 R1 flow, 17 permeate and 18
        /// concentrate, all in internal units before ToExtFlow.
        /// </summary>
        private void UpdateSingleStageFlows()
        {
            // The array is replaced by the calculation result inside the single-stage check, and
            // the indexes read below follow that result's layout.
            float[] flows = new float[14];
            // Unit name for the current flow unit. It is written to unit-caption controls and
            // appended to each flow label.
            string sUnit = UnitHelper.GetUnitName((int)Units.FLOWPERDAY, UnitHelper.FlowUnit);
            string decimalformat;
            float RO1Feed;

            // FlowSpecification is seeded with a default row when empty, so Rows[0] exists for the
            // Recovery1 read and write-back below.
            if (WinflowsData.FlowSpecification.Rows.Count == 0)
            {
                WinflowsData.FlowSpecification.Rows.Add(new object[]{0, 0, 0, 0, 0, false, 0,
                                                                      true, 75, 75, 75, 0, 100, 0, 100});
            }

            // Gallons per minute gets four decimals and every other unit one. For example, 0.04567
            // shows as "0.0457" in gallons per minute, while 1234.56 in another unit shows as
            // "1234.6".
            decimalformat = UnitHelper.FlowUnit == (int)FlowUnits.GALLONSPERMIN ? "0.0000" : "0.0";
            if (FlowsheetData.isSingleStage == true)
            {
                flows = Calculation.CalculateSingleStageFlows();
            }
            // Only direct children of MainPanel are visited. Convert.ToString turns a null Tag
            // into an empty string, so untagged controls keep their text and every tagged one
            // becomes the unit caption.
            foreach (System.Windows.Forms.Control control in MainPanel.Controls)
            {
                if (Convert.ToString(control.Tag) != string.Empty)
                {
                    control.Text = sUnit;
                }
            }

            // ToExtFlow converts from the internal unit to the selected display unit. The same
            // conversion is applied to every flow shown.
            txtFeedFlow.Text = UnitHelper.ToExtFlow(flows[0], UnitHelper.FlowUnit).ToString(decimalformat);
            // FeedFlow, ProdFlow and the split fields always use two decimals, independent of the
            // display precision used in the boxes.
            FeedFlow = UnitHelper.ToExtFlow(flows[0], UnitHelper.FlowUnit).ToString("0.00");
            txtFeedByPass.Text = UnitHelper.ToExtFlow(flows[1], UnitHelper.FlowUnit).ToString(decimalformat);
            // Recovery1 is shown as stored in FlowSpecification, with two decimals, before any OSM
            // recalculation.
            txtRecovery1.Text = string.Format("{0:0.00}", WinflowsData.FlowSpecification.Rows[0]["Recovery1"]);

            //Pass1 Concentrate		 
            lblPass1Conc.Text = UnitHelper.ToExtFlow(flows[8], UnitHelper.FlowUnit).ToString(decimalformat);

            //Permeate		
            txtProduct.Text = UnitHelper.ToExtFlow(flows[17], UnitHelper.FlowUnit).ToString(decimalformat);
            // The product flow is kept as a two-decimal string alongside the box text, the same as
            // FeedFlow.
            ProdFlow = UnitHelper.ToExtFlow(flows[17], UnitHelper.FlowUnit).ToString("0.00");

            //Concentrate
            txtConcentrate.Text = UnitHelper.ToExtFlow(flows[18], UnitHelper.FlowUnit).ToString(decimalformat);

            //RO1 feed
            lblRO1FeedFlow.Text = UnitHelper.ToExtFlow(flows[6], UnitHelper.FlowUnit).ToString(decimalformat) + " " + sUnit;
            //RO1 Permeate
            lblRO1PermFlow.Text = UnitHelper.ToExtFlow(flows[10], UnitHelper.FlowUnit).ToString(decimalformat) + " " + sUnit;

            //Recycle
            lblRecycle1Flow.Text = UnitHelper.ToExtFlow(flows[7], UnitHelper.FlowUnit).ToString(decimalformat) + " " + sUnit;
            //R1 flow
            label8.Text = UnitHelper.ToExtFlow(flows[11], UnitHelper.FlowUnit).ToString(decimalformat) + " " + sUnit;
            // Split1Flow holds the R1 flow at two decimals for use outside this display code.
            Split1Flow = UnitHelper.ToExtFlow(flows[11], UnitHelper.FlowUnit).ToString("0.00");
            //OSM
            if (Globals.IsOSMfile == true)
            {
                // When an OSM file has just been loaded, Recovery1 is recomputed from the loaded
                // recovery, the feed flow and the recycle flow. The result goes back into
                // FlowSpecification as text. Clearing IsOSMfile makes this happen once per load
                // rather than on every refresh.
                Globals.IsOSMFileOK = true;
                txtRecovery1.Text = string.Format("{0:0.00}", Globals.CalculateOSMRecovery(Convert.ToDouble(txtRecovery1.Text),
                                                            UnitHelper.ToExtFlow(flows[0], UnitHelper.FlowUnit), UnitHelper.ToExtFlow(flows[7], UnitHelper.FlowUnit)));
                WinflowsData.FlowSpecification.Rows[0]["Recovery1"] = txtRecovery1.Text;
                Globals.IsOSMfile = false;
            }

            // RO1 feed is the total feed minus the bypass. For example, a feed of 100 and a bypass
            // of 10 gives 90, and with no bypass it is the full feed.
            if (flows[1] != 0)
            {
                RO1Feed = flows[0] - flows[1];
            }
            else
            {
                RO1Feed = flows[0];
            }
            // Array recovery for array 1 is computed from RO1 permeate, RO1 feed, recycle and R1
            // flow, all in display units. The code reads the result from Globals.ArrayRecovery1.
            Globals.CalculateArrayRecovery1(UnitHelper.ToExtFlow(flows[10], UnitHelper.FlowUnit), UnitHelper.ToExtFlow(RO1Feed, UnitHelper.FlowUnit),
                                                UnitHelper.ToExtFlow(flows[7], UnitHelper.FlowUnit), UnitHelper.ToExtFlow(flows[11], UnitHelper.FlowUnit), 1);

            // A NaN result shows as "0.00" instead of "NaN". A zero feed giving 0/0 is one way to
            // get NaN.
            if (double.IsNaN(Globals.ArrayRecovery1))
            {
                txtArrRecovery1.Text = string.Format("{0:0.00}", "0.00");
            }
            else
            {
                txtArrRecovery1.Text = string.Format("{0:0.00}", Globals.ArrayRecovery1);
            }


        }

        /// <summary>
        /// Shows two-stage flows. Per the code's comments, index 16 is RO2 feed, 17 RO2 permeate,
        /// 22 permeate and 23 concentrate, while indexes 0 to 11 keep the single-stage meaning.
        /// </summary>
        private void UpdateTwoStageFlows()
        {
            float[] flows = new float[24];
            string sUnit, decimalformat;
            float RO1Feed;

            // Seeded for the same reason as in the single-stage method, because Recovery1 and
            // Recovery2 are read from Rows[0].
            if (WinflowsData.FlowSpecification.Rows.Count == 0)
            {
                WinflowsData.FlowSpecification.Rows.Add(new object[]{0, 0, 0, 0, 0, false, 0,
                                                                      true, 75, 75, 75, 0, 100, 0, 100});
            }

            sUnit = UnitHelper.GetUnitName((int)Units.FLOWPERDAY, UnitHelper.FlowUnit);
            decimalformat = UnitHelper.FlowUnit == (int)FlowUnits.GALLONSPERMIN ? "0.0000" : "0.0";
            // Unlike the single-stage method, this call is not guarded by a flag check; dispatch
            // from UpdateFlowRates already selected two stage.
            flows = Calculation.CalculateTwoStageFlows();
            foreach (System.Windows.Forms.Control control in MainPanel.Controls)
            {
                if (Convert.ToString(control.Tag) != string.Empty)
                {
                    control.Text = sUnit;
                }
            }
            txtFeedFlow.Text = UnitHelper.ToExtFlow(flows[0], UnitHelper.FlowUnit).ToString(decimalformat);
            FeedFlow = UnitHelper.ToExtFlow(flows[0], UnitHelper.FlowUnit).ToString("0.00");
            txtFeedByPass.Text = UnitHelper.ToExtFlow(flows[1], UnitHelper.FlowUnit).ToString(decimalformat);
            // Both stage recoveries are shown from the stored specification before any OSM
            // recalculation.
            txtRecovery1.Text = string.Format("{0:0.00}", WinflowsData.FlowSpecification.Rows[0]["Recovery1"]);
            txtRecovery2.Text = string.Format("{0:0.00}", WinflowsData.FlowSpecification.Rows[0]["Recovery2"]);

            //Permeate		
            txtProduct.Text = UnitHelper.ToExtFlow(flows[22], UnitHelper.FlowUnit).ToString(decimalformat);
            ProdFlow = UnitHelper.ToExtFlow(flows[22], UnitHelper.FlowUnit).ToString("0.00");
            //Concentrate
            txtConcentrate.Text = UnitHelper.ToExtFlow(flows[23], UnitHelper.FlowUnit).ToString(decimalformat);

            //RO1 feed
            lblRO1FeedFlow.Text = UnitHelper.ToExtFlow(flows[6], UnitHelper.FlowUnit).ToString(decimalformat) + " " + sUnit;
            //RO1 Permeate
            lblRO1PermFlow.Text = UnitHelper.ToExtFlow(flows[10], UnitHelper.FlowUnit).ToString(decimalformat) + " " + sUnit;
            //RO2 feed
            lblRO2FeedFlow.Text = UnitHelper.ToExtFlow(flows[16], UnitHelper.FlowUnit).ToString(decimalformat) + " " + sUnit;
            //RO2 Permeate
            lblRO2PermFlow.Text = UnitHelper.ToExtFlow(flows[17], UnitHelper.FlowUnit).ToString(decimalformat) + " " + sUnit;

            //Recycle
            lblRecycle1Flow.Text = UnitHelper.ToExtFlow(flows[7], UnitHelper.FlowUnit).ToString(decimalformat) + " " + sUnit;
            //R1 flow
            label8.Text = UnitHelper.ToExtFlow(flows[11], UnitHelper.FlowUnit).ToString(decimalformat) + " " + sUnit;
            Split1Flow = UnitHelper.ToExtFlow(flows[11], UnitHelper.FlowUnit).ToString("0.00");
            //OSM
            if (Globals.IsOSMfile == true)
            {
                Globals.IsOSMFileOK = true;
                // For two stage, the OSM recovery uses feed flow 0 for stage 1 and RO2 feed 16 for
                // stage 2, with 0 in place of the recycle flow the single-stage method passes.
                txtRecovery1.Text = string.Format("{0:0.00}", Globals.CalculateOSMRecovery(Convert.ToDouble(txtRecovery1.Text), UnitHelper.ToExtFlow(flows[0], UnitHelper.FlowUnit), 0));
                WinflowsData.FlowSpecification.Rows[0]["Recovery1"] = txtRecovery1.Text;
                txtRecovery2.Text = string.Format("{0:0.00}", Globals.CalculateOSMRecovery(Convert.ToDouble(txtRecovery2.Text), UnitHelper.ToExtFlow(flows[16], UnitHelper.FlowUnit), 0));
                WinflowsData.FlowSpecification.Rows[0]["Recovery2"] = txtRecovery2.Text;
                Globals.IsOSMfile = false;
            }
            // RO1 feed is again the feed minus the bypass, as in the single-stage method.
            if (flows[1] != 0)
            {
                RO1Feed = flows[0] - flows[1];
            }
            else
            {
                RO1Feed = flows[0];
            }
            // Stage 1 recovery is computed with recycle passed as 0. The recycle label is still
            // displayed above but does not enter this figure.
            Globals.CalculateArrayRecovery1(UnitHelper.ToExtFlow(flows[10], UnitHelper.FlowUnit), UnitHelper.ToExtFlow(RO1Feed, UnitHelper.FlowUnit),
                                                0, UnitHelper.ToExtFlow(flows[11], UnitHelper.FlowUnit), 1);
            if (double.IsNaN(Globals.ArrayRecovery1))
            {
                txtArrRecovery1.Text = string.Format("{0:0.00}", "0.00");
            }
            else
            {
                txtArrRecovery1.Text = string.Format("{0:0.00}", Globals.ArrayRecovery1);
            }

            // Stage 2 uses RO2 permeate over RO2 feed with no recycle or split. The selector 2
            // makes the code read the result from Globals.ArrayRecovery2.
            Globals.CalculateArrayRecovery1(UnitHelper.ToExtFlow(flows[17], UnitHelper.FlowUnit), UnitHelper.ToExtFlow(flows[16], UnitHelper.FlowUnit),
                                              0, 0, 2);

            // NaN is displayed as "0.00", the same as for array 1.
            if (double.IsNaN(Globals.ArrayRecovery2))
            {
                txtArrRecovery2.Text = string.Format("{0:0.00}", "0.00");
            }
            else
            {
                txtArrRecovery2.Text = string.Format("{0:0.00}", Globals.ArrayRecovery2);
            }

        }

        /// <summary>
        /// Shows two-pass flows. Per the code's comments, 16 is RO2 feed, 17 and 20 are recycles 2
        /// and 3, 24 is RO2 permeate, 25 is R2 flow, 31 is permeate and 32 is concentrate.
        /// </summary>
        private void UpdateTwoPassFlows()
        {
            float[] flows = new float[19];
            string sUnit;
            string decimalformat;

            if (WinflowsData.FlowSpecification.Rows.Count == 0)
            {
                WinflowsData.FlowSpecification.Rows.Add(new object[]{0, 0, 0, 0, 0, false, 0,
                                                                      true, 75, 75, 75, 0, 100, 0, 100});
            }

            sUnit = UnitHelper.GetUnitName((int)Units.FLOWPERDAY, UnitHelper.FlowUnit);
            decimalformat = UnitHelper.FlowUnit == (int)FlowUnits.GALLONSPERMIN ? "0.0000" : "0.0";
            // The calculation result replaces the initial array, so indexes up to 32 come from the
            // returned layout.
            flows = Calculation.CalculateTwoPassFlows();

            foreach (System.Windows.Forms.Control control in MainPanel.Controls)
            {
                if (Convert.ToString(control.Tag) != string.Empty)
                {
                    control.Text = sUnit;
                }
            }

            txtFeedFlow.Text = UnitHelper.ToExtFlow(flows[0], UnitHelper.FlowUnit).ToString(decimalformat);
            FeedFlow = UnitHelper.ToExtFlow(flows[0], UnitHelper.FlowUnit).ToString("0.00");
            txtFeedByPass.Text = UnitHelper.ToExtFlow(flows[1], UnitHelper.FlowUnit).ToString(decimalformat);
            txtRecovery1.Text = string.Format("{0:0.00}", WinflowsData.FlowSpecification.Rows[0]["Recovery1"]);
            txtRecovery2.Text = string.Format("{0:0.00}", WinflowsData.FlowSpecification.Rows[0]["Recovery2"]);


            //Permeate		
            txtProduct.Text = UnitHelper.ToExtFlow(flows[31], UnitHelper.FlowUnit).ToString(decimalformat);
            ProdFlow = UnitHelper.ToExtFlow(flows[31], UnitHelper.FlowUnit).ToString("0.00");
            //Concentrate
            txtConcentrate.Text = UnitHelper.ToExtFlow(flows[32], UnitHelper.FlowUnit).ToString(decimalformat);
            //RO1 feed
            lblRO1FeedFlow.Text = UnitHelper.ToExtFlow(flows[6], UnitHelper.FlowUnit).ToString(decimalformat) + " " + sUnit;
            //RO1 Permeate
            lblRO1PermFlow.Text = UnitHelper.ToExtFlow(flows[10], UnitHelper.FlowUnit).ToString(decimalformat) + " " + sUnit;
            //RO2 feed
            lblRO2FeedFlow.Text = UnitHelper.ToExtFlow(flows[16], UnitHelper.FlowUnit).ToString(decimalformat) + " " + sUnit;
            //RO2 Permeate
            lblRO2PermFlow.Text = UnitHelper.ToExtFlow(flows[24], UnitHelper.FlowUnit).ToString(decimalformat) + " " + sUnit;
            //Recycle
            lblRecycle1Flow.Text = UnitHelper.ToExtFlow(flows[7], UnitHelper.FlowUnit).ToString(decimalformat) + " " + sUnit;
            //Recycle2 
            lblRecycle2Flow.Text = UnitHelper.ToExtFlow(flows[17], UnitHelper.FlowUnit).ToString(decimalformat) + " " + sUnit;
            //Recycle3 
            lblRecycle3Flow.Text = UnitHelper.ToExtFlow(flows[20], UnitHelper.FlowUnit).ToString(decimalformat) + " " + sUnit;
            //R1 flow
            label8.Text = UnitHelper.ToExtFlow(flows[11], UnitHelper.FlowUnit).ToString(decimalformat) + " " + sUnit;
            Split1Flow = UnitHelper.ToExtFlow(flows[11], UnitHelper.FlowUnit).ToString("0.00");
            //R2 flow
            label9.Text = UnitHelper.ToExtFlow(flows[25], UnitHelper.FlowUnit).ToString(decimalformat) + " " + sUnit; 
            Split2Flow = UnitHelper.ToExtFlow(flows[25], UnitHelper.FlowUnit).ToString("0.00");
            //OSM
            if (Globals.IsOSMfile == true)
            {
                Globals.IsOSMFileOK = true;
                // The OSM recovery for pass 1 uses RO1 feed 6 rather than total feed 0, since the
                // passes are fed separately. Pass 2 uses RO2 feed 16.
                txtRecovery1.Text = string.Format("{0:0.00}", Globals.CalculateOSMRecovery(Convert.ToDouble(txtRecovery1.Text), UnitHelper.ToExtFlow(flows[6], UnitHelper.FlowUnit), 0));
                WinflowsData.FlowSpecification.Rows[0]["Recovery1"] = txtRecovery1.Text;
                txtRecovery2.Text = string.Format("{0:0.00}", Globals.CalculateOSMRecovery(Convert.ToDouble(txtRecovery2.Text), UnitHelper.ToExtFlow(flows[16], UnitHelper.FlowUnit), 0));
                WinflowsData.FlowSpecification.Rows[0]["Recovery2"] = txtRecovery2.Text;
                Globals.IsOSMfile = false;
            }

            // Pass 1 array recovery uses RO1 feed directly, with no bypass subtraction, and uses
            // the R1 flow as split.
            Globals.CalculateArrayRecovery1(UnitHelper.ToExtFlow(flows[10], UnitHelper.FlowUnit), UnitHelper.ToExtFlow(flows[6], UnitHelper.FlowUnit),
                                                0, UnitHelper.ToExtFlow(flows[11], UnitHelper.FlowUnit), 1);
            if (double.IsNaN(Globals.ArrayRecovery1))
            {
                txtArrRecovery1.Text = string.Format("{0:0.00}", "0.00");
            }
            else
            {
                txtArrRecovery1.Text = string.Format("{0:0.00}", Globals.ArrayRecovery1);
            }

            // Pass 2 uses RO2 permeate 24, RO2 feed 16 and R2 flow 25 with selector 2.
            Globals.CalculateArrayRecovery1(UnitHelper.ToExtFlow(flows[24], UnitHelper.FlowUnit), UnitHelper.ToExtFlow(flows[16], UnitHelper.FlowUnit),
                                                0, UnitHelper.ToExtFlow(flows[25], UnitHelper.FlowUnit), 2);
            if (double.IsNaN(Globals.ArrayRecovery2))
            {
                txtArrRecovery2.Text = string.Format("{0:0.00}", "0.00");
            }
            else
            {
                txtArrRecovery2.Text = string.Format("{0:0.00}", Globals.ArrayRecovery2);
            }

        }

        /// <summary>
        /// Shows three-pass flows for both the feed and the inter variants. The indexes run up to
        /// 42 (41 permeate, 42 concentrate), with RO3 feed at 26 and RO3 permeate at 29.
        /// </summary>
        private void UpdateThreePassFlows()
        {
            float[] flows;
            string sUnit, decimalformat;
            
            if (WinflowsData.FlowSpecification.Rows.Count == 0)
            {
                WinflowsData.FlowSpecification.Rows.Add(new object[]{0, 0, 0, 0, 0, false, 0,
                                                                      true, 75, 75, 75, 0, 100, 0, 100});
            }

            sUnit = UnitHelper.GetUnitName((int)Units.FLOWPERDAY, UnitHelper.FlowUnit);
            decimalformat = UnitHelper.FlowUnit == (int)FlowUnits.GALLONSPERMIN ? "0.0000" : "0.0";
            // isThreePass selects the feed calculation. Anything else reaching this method,
            // including the inter variant, uses the inter calculation.
            flows = FlowsheetData.isThreePass ? Calculation.CalculateThreePassFeedFlows() : Calculation.CalculateThreePassInterFlows();
            foreach (System.Windows.Forms.Control control in MainPanel.Controls)
            {
                if (Convert.ToString(control.Tag) != string.Empty)
                {
                    control.Text = sUnit;
                }
            }
            txtFeedFlow.Text = UnitHelper.ToExtFlow(flows[0], UnitHelper.FlowUnit).ToString(decimalformat);
            FeedFlow = UnitHelper.ToExtFlow(flows[0], UnitHelper.FlowUnit).ToString("0.00");
            txtFeedByPass.Text = UnitHelper.ToExtFlow(flows[1], UnitHelper.FlowUnit).ToString(decimalformat);
            txtRecovery1.Text = string.Format("{0:0.00}", WinflowsData.FlowSpecification.Rows[0]["Recovery1"]);
            txtRecovery2.Text = string.Format("{0:0.00}", WinflowsData.FlowSpecification.Rows[0]["Recovery2"]);
            // All three recoveries are shown from FlowSpecification, and no OSM recalculation is
            // done in this method.
            txtRecovery3.Text = string.Format("{0:0.00}", WinflowsData.FlowSpecification.Rows[0]["Recovery3"]);

            //Permeate		
            txtProduct.Text = UnitHelper.ToExtFlow(flows[41], UnitHelper.FlowUnit).ToString(decimalformat);
            ProdFlow = UnitHelper.ToExtFlow(flows[41], UnitHelper.FlowUnit).ToString("0.00");
            //Concentrate
            txtConcentrate.Text = UnitHelper.ToExtFlow(flows[42], UnitHelper.FlowUnit).ToString(decimalformat);
            //RO1 feed
            lblRO1FeedFlow.Text = UnitHelper.ToExtFlow(flows[6], UnitHelper.FlowUnit).ToString(decimalformat) + " " + sUnit;
            //RO1 Permeate
            lblRO1PermFlow.Text = UnitHelper.ToExtFlow(flows[10], UnitHelper.FlowUnit).ToString(decimalformat) + " " + sUnit;
            //RO2 feed
            lblRO2FeedFlow.Text = UnitHelper.ToExtFlow(flows[16], UnitHelper.FlowUnit).ToString(decimalformat) + " " + sUnit;
            //RO2 Permeate
            lblRO2PermFlow.Text = UnitHelper.ToExtFlow(flows[20], UnitHelper.FlowUnit).ToString(decimalformat) + " " + sUnit;
            //RO3 feed
            lblRO3FeedFlow.Text = UnitHelper.ToExtFlow(flows[26], UnitHelper.FlowUnit).ToString(decimalformat) + " " + sUnit;
            //RO3 Permeate
            lblRO3PermFlow.Text = UnitHelper.ToExtFlow(flows[29], UnitHelper.FlowUnit).ToString(decimalformat) + " " + sUnit;
            //Recycle
            lblRecycle1Flow.Text = UnitHelper.ToExtFlow(flows[7], UnitHelper.FlowUnit).ToString(decimalformat) + " " + sUnit;
            //Recycle2 
            lblRecycle2Flow.Text = UnitHelper.ToExtFlow(flows[17], UnitHelper.FlowUnit).ToString(decimalformat) + " " + sUnit;
            //Recycle3 
            lblRecycle3Flow.Text = UnitHelper.ToExtFlow(flows[35], UnitHelper.FlowUnit).ToString(decimalformat) + " " + sUnit;
            //Recycle4
            lblRecycle4Flow.Text = UnitHelper.ToExtFlow(flows[27], UnitHelper.FlowUnit).ToString(decimalformat) + " " + sUnit;
            //Recycle5
            lblRecycle5Flow.Text = UnitHelper.ToExtFlow(flows[39], UnitHelper.FlowUnit).ToString(decimalformat) + " " + sUnit;
            //R1 flow
            label8.Text = UnitHelper.ToExtFlow(flows[11], UnitHelper.FlowUnit).ToString(decimalformat) + " " + sUnit;
            Split1Flow = UnitHelper.ToExtFlow(flows[11], UnitHelper.FlowUnit).ToString("0.00");
            //R2 flow
            label9.Text = UnitHelper.ToExtFlow(flows[21], UnitHelper.FlowUnit).ToString(decimalformat) + " " + sUnit;
            Split2Flow = UnitHelper.ToExtFlow(flows[21], UnitHelper.FlowUnit).ToString("0.00");


            // Pass 1 uses RO1 permeate over RO1 feed with split 11, pass 2 uses 20 over 16 with
            // split 21, and pass 3 follows below.
            Globals.CalculateArrayRecovery1(UnitHelper.ToExtFlow(flows[10], UnitHelper.FlowUnit), UnitHelper.ToExtFlow(flows[6], UnitHelper.FlowUnit),
                                                0, UnitHelper.ToExtFlow(flows[11], UnitHelper.FlowUnit), 1);
            if (double.IsNaN(Globals.ArrayRecovery1))
            {
                txtArrRecovery1.Text = string.Format("{0:0.00}", "0.00");
            }
            else
            {
                txtArrRecovery1.Text = string.Format("{0:0.00}", Globals.ArrayRecovery1);
            }

            Globals.CalculateArrayRecovery1(UnitHelper.ToExtFlow(flows[20], UnitHelper.FlowUnit), UnitHelper.ToExtFlow(flows[16], UnitHelper.FlowUnit),
                                               0, UnitHelper.ToExtFlow(flows[21], UnitHelper.FlowUnit), 2);
            if (double.IsNaN(Globals.ArrayRecovery2))
            {
                txtArrRecovery2.Text = string.Format("{0:0.00}", "0.00");
            }
            else
            {
                txtArrRecovery2.Text = string.Format("{0:0.00}", Globals.ArrayRecovery2);
            }

            // Pass 3 has neither recycle nor split, and selector 3 makes the code read the result
            // from Globals.ArrayRecovery3.
            Globals.CalculateArrayRecovery1(UnitHelper.ToExtFlow(flows[29], UnitHelper.FlowUnit), UnitHelper.ToExtFlow(flows[26], UnitHelper.FlowUnit),
                                                0, 0, 3);
            // NaN shows as "0.00", the same as for the other arrays.
            if (double.IsNaN(Globals.ArrayRecovery3))
            {
                txtArrRecovery3.Text = string.Format("{0:0.00}", "0.00");
            }
            else
            {
                txtArrRecovery3.Text = string.Format("{0:0.00}", Globals.ArrayRecovery3);
            }
             

        }
        #endregion

    }
}
