/*
 * Fills a report worksheet from the loaded flowsheet. ProcessDataSheet pastes the flowsheet image,
 * trims the template's per-pass columns to the configured layout and writes feed, stream and
 * temperature figures at fixed rows. It then passes a running row number to ProcessROSection,
 * ProcessPumpSection and ProcessDoseSection. The pump and dose sections report their next free row
 * through RowAfterPumpSection, which is read back after each call, so these calls must run in this
 * order. Antiscalant, footnote and cartridge-filter rows follow wherever that chain ends, and
 * template rows left without data are deleted.
 */
using System;
using System.Data;
using System.Drawing;
using AppUI.Data;
using Excel = Excel9;

namespace AppUI
{
   partial class ExcelReport
   {
      #region Methods (2) 

      // Private Methods (2) 

      void ProcessDataSheet(Excel.Worksheet ws, Image img)
      {
         int row = 0;
         double flow = 0;
         Excel.Range range = null;
         try
         {
            // The image goes in through the clipboard and is pasted at A5, with the clipboard
            // cleared before and after; any exception here is swallowed so the rest of the sheet
            // is still filled.
            System.Windows.Forms.Clipboard.Clear();
            System.Windows.Forms.Clipboard.SetImage(img);
            ws.Paste(ws.Cells[5, 1], ws.Cells[5, 1]);
            System.Windows.Forms.Clipboard.Clear();
         }
         catch { }
         if (FlowsheetData.isTwoStage)
         {
            // Every cell containing "Pass" anywhere in its text gets it rewritten to "Stage",
            // ignoring case, so a label such as "Pass 1" becomes "Stage 1".
            ws.Cells.Replace("Pass", "Stage", Excel.XlLookAt.xlPart, Excel.XlSearchOrder.xlByRows, false, false);
         }
         if (FlowsheetData.isSingleStage)
         {
            // Deleting the named ranges pdPass2 and pdPass3 with a left shift leaves a
            // single-stage sheet with only the first pass column; the template must define these
            // names, since the lookup fails otherwise.
            range = ws.get_Range("pdPass2", "pdPass2");
            range.Delete(Excel.XlDeleteShiftDirection.xlShiftToLeft);
            range = ws.get_Range("pdPass3", "pdPass3");
            range.Delete(Excel.XlDeleteShiftDirection.xlShiftToLeft);

         }
         if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage)
         {
            // Two-pass and two-stage layouts keep two pass columns, so only pdPass3 is removed.
            range = ws.get_Range("pdPass3", "pdPass3");
            range.Delete(Excel.XlDeleteShiftDirection.xlShiftToLeft);
         }

         // Row 26 holds the flow unit. Rows 27 to 29 hold the feed (stream 0), stream 33 and
         // stream 34, with flows in column 3 and TDS in column 9. Row += 2 then skips 30, putting
         // the design name on 31 and the temperatures on 32.
         row = 26;
         ws.Cells[row, 3] = flowUnit;
         row++;
         flow = StreamsHelper.GetStreamFlow(0);
         // Stream flows are converted to the display flow unit before writing; the stream TDS
         // values are written as returned.
         flow = UnitHelper.ToExtFlow(flow, UnitHelper.FlowUnit);
         ws.Cells[row, 3] = flow;
         // Feed TDS comes from the first WaterAnalysis row and is written as two-decimal text,
         // unlike the numeric TDS of streams 33 and 34; that table needs at least one row.
         ws.Cells[row, 9] = Utility.Utilities.GetValue(WinflowsData.WaterAnalysis.Rows[0]["tds"]).ToString("0.00"); ;
         row++;
         flow = StreamsHelper.GetStreamFlow(33);
         flow = UnitHelper.ToExtFlow(flow, UnitHelper.FlowUnit);
         ws.Cells[row, 3] = flow;
         flow = StreamsHelper.GetStreamTDS(33);
         ws.Cells[row, 9] = flow;
         row++;
         flow = StreamsHelper.GetStreamFlow(34);
         flow = UnitHelper.ToExtFlow(flow, UnitHelper.FlowUnit);
         ws.Cells[row, 3] = flow;
         flow = StreamsHelper.GetStreamTDS(34);
         ws.Cells[row, 9] = flow;
         row += 2;
         ws.Cells[row, 5] = designName;
         row++;
         ws.Cells[row, 2] = tempUnit;
         ws.Cells[row, 3] = "RO-1:";
         ws.Cells[row, 4] = Globals.RO1Temp;
         // Two-pass and two-stage layouts add RO-2 in columns 5 and 6; the three-pass layouts also
         // add RO-3 in columns 7 and 8.
         if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage)
         {
            ws.Cells[row, 5] = "RO-2:";
            ws.Cells[row, 6] = Globals.RO2Temp;
         }
         if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
         {
            ws.Cells[row, 5] = "RO-2:";
            ws.Cells[row, 6] = Globals.RO2Temp;
            ws.Cells[row, 7] = "RO-3:";
            ws.Cells[row, 8] = Globals.RO3Temp;
         }
         // With the fixed rows above, the RO section starts at row 34 and fills rows 34 to 38; the
         // pump section starts eight rows later, at 42, and reports where it ended through
         // RowAfterPumpSection.
         row += 2;
         ProcessROSection(ws, row);
         row += 8;
         ProcessPumpSection(ws, row);
         row = RowAfterPumpSection;
         // The header is written only when some dose or Argo option is on. Its kg/day and mg/L
         // heads sit over columns 5 and 6, where the dose and antiscalant rows put their values.
         if (FlowsheetData.isFeedPreDose || FlowsheetData.isFeedAfterDose || FlowsheetData.isPreProductDose
                || FlowsheetData.isProduct1Dose || FlowsheetData.isProductDose || FlowsheetData.isInterDose
                || FlowsheetData.isArgoAnalyzer || FlowsheetData.isArgoConc)
         {
            ws.Cells[row, 1] = "Chemical Additions";
            range = ws.get_Range(ws.Cells[row, 1], ws.Cells[row, 9]);
            range.Interior.ColorIndex = 37;
            range.Font.Bold = true;
            row++;
            ws.Cells[row, 1] = "Addition (chemical as 100 %)";
            ws.Cells[row, 5] = "Kg/Day";
            ws.Cells[row, 6] = "mg/L in feed";
            range = ws.get_Range(ws.Cells[row, 1], ws.Cells[row, 1]);
            range.Font.Bold = true;
            range = ws.get_Range(ws.Cells[row, 5], ws.Cells[row, 6]);
            range.HorizontalAlignment = 4;
            range.Font.Bold = true;
            row++;
         }

         // SoftnerID is reset before the dose section, so the checks for 10 further down reflect
         // only what this call's dose section set.
         SoftnerID = 0;
         ProcessDoseSection(ws, row);
         // The dose section leaves its next free row in RowAfterPumpSection, so the antiscalant
         // rows follow the dose rows.
         row = RowAfterPumpSection;

         DataRow dr;
         if (FlowsheetData.isArgoAnalyzer || FlowsheetData.isArgoConc)
         {
            if (FlowsheetData.isArgoAnalyzer)
            {
               // Rows.Find looks up the Argo table by primary key, 1 for the analyzer and 2 for
               // the concentrate case; a missing row just skips its line. An empty antiscalant
               // name prints as "None".
               dr = WinflowsData.Argo.Rows.Find(1);
               if (dr != null)
               {
                  ws.Cells[row, 1] = "Antiscalant in Feed +";
                  ws.Cells[row, 4] = (Convert.ToString(dr["AScalantName"]).Equals(string.Empty) ? "None" : Convert.ToString(dr["AScalantName"]));
                  ws.Cells[row, 5] = Utility.Utilities.GetValue(dr["BrinePPM"]).ToString("0.00");
                  ws.Cells[row, 6] = Utility.Utilities.GetValue(dr["DosedPPM"]).ToString("0.00");
                  row++;
               }
            }
            if (FlowsheetData.isArgoConc)
            {
               DataRow row2 = WinflowsData.Argo.Rows.Find(2);
               if (row2 != null)
               {
                  ws.Cells[row, 1] = "Antiscalant in Feed *";
                  ws.Cells[row, 4] = (Convert.ToString(row2["AScalantName"])).Equals(string.Empty) ? "None" : Convert.ToString(row2["AScalantName"]);
                  ws.Cells[row, 5] = Utility.Utilities.GetValue(row2["BrinePPM"]).ToString("0.00");
                  ws.Cells[row, 6] = Utility.Utilities.GetValue(row2["DosedPPM"]).ToString("0.00");
                  row++;
               }
            }
            // The "#" NaCl footnote follows a blank row and appears only when the dose section
            // left SoftnerID at 10.
            if (SoftnerID == 10)
            {
               row++;
               ws.Cells[row, 1] = "# This is the amount of NaCl added to the stream. 2-3 times as much NaCl might be needed for resin regeneration.";
            }
            row++;
            ws.Cells[row, 1] = "Note: Dosed Antiscalant will end up in the concentrate.";
            range = ws.get_Range(ws.Cells[row, 1], ws.Cells[row, 9]);
            range.Font.Bold = true;
            row++;
            // The "+" and "*" footnotes explain the markers on the antiscalant labels above, one
            // line per enabled Argo option.
            if (FlowsheetData.isArgoAnalyzer)
            {
               ws.Cells[row, 1] = "+ Argo Analyzer calculations are based on the feed concentrations and 100 percent rejections of all relevant species";
               row++;
            }
            if (FlowsheetData.isArgoConc)
            {
               ws.Cells[row, 1] = "* Argo Analyzer calculations are based on the Winflows calculated concentrate concentrations";
               row++;
            }
         }
         else
         {
            if (SoftnerID == 10)
            {
               row++;
               ws.Cells[row, 1] = "# This is the amount of NaCl added to the stream. 2-3 times as much NaCl might be needed for resin regeneration.";
               row++;
            }
         }

         // Without any Argo option, or with an empty Argo table, five whole template rows starting
         // at the current row are deleted with an upward shift. Row keeps its value, so the
         // following rows move into place beneath it.
         if ((!FlowsheetData.isArgoConc && !FlowsheetData.isArgoAnalyzer) || WinflowsData.Argo.Rows.Count == 0)
         {
            range = ws.get_Range(ws.Cells[row, 1], ws.Cells[row + 4, 1]).EntireRow;
            range.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
         }

         try
         {
            // The cartridge-filter header goes one row below the current row. Any exception in
            // this block is swallowed, leaving the sheet as far as it got.
            row++;
            ws.Cells[row, 1] = "Cartridge Filter";
            range = ws.get_Range(ws.Cells[row, 1], ws.Cells[row, 9]);
            range.Interior.ColorIndex = 37;
            range.Font.Bold = true;
            row++;
            if (FlowsheetData.isCF)
            {
               if (WinflowsData.CF.Rows.Count > 0)
               {
                  // Columns 1 and 2 of the first CF row go into the two rows under the header.
                  ws.Cells[row , 1] = Convert.ToString(WinflowsData.CF.Rows[0][1]);
                  ws.Cells[row + 1, 1] = Convert.ToString(WinflowsData.CF.Rows[0][2]);
               }
               else
               {
                  // Range still points at the header band, so deleting its entire row removes the
                  // header when there is no filter data to show.
                  range.EntireRow.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
               }
            }
            else
            {
               range.EntireRow.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
            }
         }
         catch (Exception) 
         { 
         }
      }//void ProcessDataSheet(Excel.Worksheet ws, Image img) 

      /// <summary>
      /// Writes five rows starting at row: feed flow, feed pressure, recovery, total permeate and
      /// streams 46/47. The unit goes in column 4, and passes 1, 2 and 3 go in columns 5, 6 and 7.
      /// Pass 2 is written for two-pass, two-stage and both three-pass layouts, and pass 3 only for
      /// the three-pass ones, so roData is indexed only for passes that are written.
      /// </summary>
      void ProcessROSection(Excel.Worksheet ws, int row)
      {
         double rawpres = 0;
         double feedFlow = 0;
         double feedSalMass = 0;
         double feedDensity = 0;

         ws.Cells[row, 4] = flowUnit;
         // The stage-0 feed ions of the pass give grams of solute per kg of water, converted to a
         // weight percent, from which the density at Globals.Temperature is derived.
         feedSalMass = 
            Chemistry.WeightPercentSolute(
            Chemistry.CalculateGramSolutePerKgWater(
            RODataHelper.GetROStageFeedIons(RODataHelper.roData[0], 0))
            );

         feedDensity =
            Chemistry.DensityFromMolal(feedSalMass, Globals.Temperature);

         feedFlow = 
            RODataHelper.GetROStageFeedFlow(RODataHelper.roData[0], 0);

         // Dividing by density and by the water fraction (1 - wt%/100) adjusts the raw flow; e.g.
         // 100 with density 1.02 and 3.5 % solute gives 100 / 1.02 / 0.965 ≈ 101.6 before
         // conversion to the display unit.
         feedFlow = 
            feedFlow / feedDensity / (1 - 0.01f * feedSalMass);

         feedFlow =
            UnitHelper.ToExtFlow(feedFlow, UnitHelper.FlowUnit);

         ws.Cells[row, 5] = feedFlow;

         if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage || FlowsheetData.isThreePassInter || FlowsheetData.isThreePass)
         {
            feedSalMass = 
               Chemistry.WeightPercentSolute(
               Chemistry.CalculateGramSolutePerKgWater(
               RODataHelper.GetROStageFeedIons(RODataHelper.roData[1], 0))
               );

            feedDensity = 
               Chemistry.DensityFromMolal(feedSalMass, Globals.Temperature);

            feedFlow = 
               RODataHelper.GetROStageFeedFlow(RODataHelper.roData[1], 0);

            feedFlow = 
               feedFlow / feedDensity / (1 - 0.01 * feedSalMass);

            feedFlow = 
               UnitHelper.ToExtFlow(feedFlow, UnitHelper.FlowUnit);
            ws.Cells[row, 6] = feedFlow;
            if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
            {
               feedSalMass = 
                  Chemistry.WeightPercentSolute(
                  Chemistry.CalculateGramSolutePerKgWater(
                  RODataHelper.GetROStageFeedIons(RODataHelper.roData[2], 0))
                  );

               feedDensity = 
                  Chemistry.DensityFromMolal(feedSalMass, Globals.Temperature);

               feedFlow = 
                  RODataHelper.GetROStageFeedFlow(RODataHelper.roData[2], 0);

               feedFlow = 
                  feedFlow / feedDensity / (1 - 0.01f * feedSalMass);

               feedFlow = 
                  UnitHelper.ToExtFlow(feedFlow, UnitHelper.FlowUnit);
               ws.Cells[row, 7] = feedFlow;
            }
         }

         row++;
         ws.Cells[row, 4] = pressUnit;
         // Stage-0 feed pressure of each pass, converted to the display pressure unit.
         rawpres = RODataHelper.GetROStageFeedPress(RODataHelper.roData[0], 0);
         rawpres = UnitHelper.ToExtPres(rawpres, UnitHelper.PresUnit);
         ws.Cells[row, 5] = rawpres;

         if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage || FlowsheetData.isThreePassInter || FlowsheetData.isThreePass)
         {
            rawpres = RODataHelper.GetROStageFeedPress(RODataHelper.roData[1], 0);
            rawpres = UnitHelper.ToExtPres(rawpres, UnitHelper.PresUnit);
            ws.Cells[row, 6] = rawpres;
            if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
            {
               rawpres = RODataHelper.GetROStageFeedPress(RODataHelper.roData[2], 0);
               rawpres = UnitHelper.ToExtPres(rawpres, UnitHelper.PresUnit);
               ws.Cells[row, 7] = rawpres;
            }
         }

         row++;
         ws.Cells[row, 4] = "%";
         // Recovery is written as returned under a "%" unit; rawpres is reused here for a value
         // that is not a pressure.
         rawpres = RODataHelper.GetRORecovery(RODataHelper.roData[0]);
         ws.Cells[row, 5] = rawpres;
         if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage || FlowsheetData.isThreePassInter || FlowsheetData.isThreePass)
         {
            rawpres = RODataHelper.GetRORecovery(RODataHelper.roData[1]);
            ws.Cells[row, 6] = rawpres;
            if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
            {
               rawpres = RODataHelper.GetRORecovery(RODataHelper.roData[2]);
               ws.Cells[row, 7] = rawpres;
            }
         }

         row++;
         ws.Cells[row, 4] = flowUnit;
         // The TotalPermPass values are written as stored, with no unit conversion in this method.
         ws.Cells[row, 5] = TotalPermPass1;
         if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage || FlowsheetData.isThreePassInter || FlowsheetData.isThreePass)
         {
            ws.Cells[row, 6] = TotalPermPass2;
            if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
            {
               ws.Cells[row, 7] = TotalPermPass3;
            }
         }

         row++;
         ws.Cells[row, 4] = flowUnit;
         // Streams 46 and 47 fill the pass-1 and pass-2 cells of the last row, and the pass-3 cell
         // gets "---".
         feedFlow = StreamsHelper.GetStreamFlow(46);
         feedFlow = UnitHelper.ToExtFlow(feedFlow, UnitHelper.FlowUnit);
         ws.Cells[row, 5] = feedFlow;
         if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage || FlowsheetData.isThreePassInter || FlowsheetData.isThreePass)
         {
            feedFlow = StreamsHelper.GetStreamFlow(47);
            feedFlow = UnitHelper.ToExtFlow(feedFlow, UnitHelper.FlowUnit);
            ws.Cells[row, 6] = feedFlow;
            if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
            {
               ws.Cells[row, 7] = "---";
            }
         }
      }//void ProcessROSection(Excel.Worksheet ws, int row) 

      #endregion Methods 
   }//class ExcelReport 
}//namespace AppUI 
