/*
 * Adds one line to an Excel report sheet for each nonzero CO2, H2S or NH3 target concentration set
 * for the feed, interstage or interpass, preproduct and product strippers. Each line goes under
 * the row that holds the workbook name StripSpec. Which stripper blocks run depends on the
 * stripper flags in FlowsheetData and on its pass or stage flags. Each block looks up its row in
 * WinflowsData.Stripping by a fixed key. All blocks share one running row counter, so lines stack
 * in the order feed, interstage or interpass, preproduct, product.
 */
using System;
using System.Data;
using Excel = Excel9;
using AppUI.Data;

namespace AppUI
{
    partial class ExcelReport
    {
        private void PrintStrippingSpec(Excel.Worksheet workSheet)
        {
            // The named range StripSpec marks the heading row, and every printed line is placed
            // relative to its row.
            Excel.Range r = (Excel.Range)workSheet.get_Range("StripSpec",
                "StripSpec");
            // When no stripper of any kind is enabled, the heading row is removed so the report
            // shows no empty section.
            if (!FlowsheetData.isFeedStripper && !FlowsheetData.isInterStripper &&
                !FlowsheetData.isPreProductStripper && !FlowsheetData.isProductStripper)
            {
                // Deleting with shift up pulls the rows below into place, and the early return
                // skips all the row arithmetic that follows.
                r.EntireRow.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
                return;
            }
            /* Stripping Check */
            DataRow stp = null;
            // currentRow is the last row written so far, and it is shared by all four blocks so
            // that their lines follow one another without gaps.
            int currentRow = 0;
            string val = string.Empty;
            string spc = string.Empty;

            // Starting at the heading row means the first increment targets the row directly
            // beneath it.
            currentRow = r.Row;
            /* Print Feed Stripping Spec */
            if (FlowsheetData.isFeedStripper)
            {
                // Key 1 is the feed stripper row. If no row has that key, Find returns null and
                // the whole block prints nothing.
                stp = WinflowsData.Stripping.Rows.Find(1);
                if (stp != null)
                {
                    // Only a concentration above zero gets a line, so a zero value or a negative
                    // one is left out of the report.
                    if (Convert.ToDouble(stp["CO2Concentration"]) > 0)
                    {
                        currentRow++;
                        // Inserting a row below the target pushes the later report content down
                        // one row. The first line is written into the row already under the
                        // heading, and each later line lands in the blank row inserted one step
                        // earlier. After N lines, N rows have been added and one inserted blank
                        // row sits below the last line.
                        r = (workSheet.Cells[currentRow + 1, 1] as Excel.Range).EntireRow;
                        r.Insert(Excel.XlInsertShiftDirection.xlShiftDown);
                        // The value is formatted with two decimals using the shared number format
                        // provider, so 3 prints as 3.00 and 0.5 as 0.50.
                        val = string.Format(UnitHelper.NumberFormat, "{0:0.00}",
                                stp["CO2Concentration"]);
                        // Column 1 holds the label and column 4 holds the value with its unit, for
                        // example 3.00 mg/l CO2.
                        workSheet.Cells[currentRow, 1] = "Strip Feed to";
                        workSheet.Cells[currentRow, 4] = val + " mg/l CO2";
                    }
                    if (Convert.ToDouble(stp["H2SConcentration"]) > 0)
                    {
                        currentRow++;
                        r = (workSheet.Cells[currentRow + 1, 1] as Excel.Range).EntireRow;
                        r.Insert(Excel.XlInsertShiftDirection.xlShiftDown);
                        val = string.Format(UnitHelper.NumberFormat, "{0:0.00}",
                                stp["H2SConcentration"]);
                        workSheet.Cells[currentRow, 1] = "Strip Feed to";
                        workSheet.Cells[currentRow, 4] = val + " mg/l H2S";
                    }
                    if (Convert.ToDouble(stp["NH3Concentration"]) > 0)
                    {
                        currentRow++;
                        r = (workSheet.Cells[currentRow + 1, 1] as Excel.Range).EntireRow;
                        r.Insert(Excel.XlInsertShiftDirection.xlShiftDown);
                        val = string.Format(UnitHelper.NumberFormat, "{0:0.00}",
                                stp["NH3Concentration"]);
                        workSheet.Cells[currentRow, 1] = "Strip Feed to";
                        workSheet.Cells[currentRow, 4] = val + " mg/l NH3";
                    }
                }
            }
            // Interstage or interpass stripping is printed only for two-pass, two-stage and
            // three-pass layouts. Under any other layout, isInterStripper alone prints nothing but
            // still keeps the heading row.
            if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage ||
                FlowsheetData.isThreePassInter || FlowsheetData.isThreePass)
            {
                /* Print Interstage Stripping Spec */
                if (FlowsheetData.isInterStripper)
                {
                    // Key 2 is the interstage or interpass stripper row, and it reuses stp from
                    // the feed block.
                    stp = WinflowsData.Stripping.Rows.Find(2);
                    // The label word depends only on isTwoStage, so every layout except two-stage
                    // is labelled Interpass.
                    spc = FlowsheetData.isTwoStage ? "Interstage" : "Interpass";
                    if (stp != null)
                    {
                        if (Convert.ToDouble(stp["CO2Concentration"]) > 0)
                        {
                            currentRow++;
                            r = (workSheet.Cells[currentRow + 1, 1] as Excel.Range).EntireRow;
                            r.Insert(Excel.XlInsertShiftDirection.xlShiftDown);
                            val = string.Format(UnitHelper.NumberFormat, "{0:0.00}",
                                    stp["CO2Concentration"]);
                            // The label is built from spc, for example Strip Interstage Feed to in
                            // a two-stage layout.
                            workSheet.Cells[currentRow, 1] = "Strip " + spc + " Feed to";
                            workSheet.Cells[currentRow, 4] = val + " mg/l CO2";
                        }
                        if (Convert.ToDouble(stp["H2SConcentration"]) > 0)
                        {
                            currentRow++;
                            r = (workSheet.Cells[currentRow + 1, 1] as Excel.Range).EntireRow;
                            r.Insert(Excel.XlInsertShiftDirection.xlShiftDown);
                            val = string.Format(UnitHelper.NumberFormat, "{0:0.00}",
                                    stp["H2SConcentration"]);
                            workSheet.Cells[currentRow, 1] = "Strip " + spc + " Feed to";
                            workSheet.Cells[currentRow, 4] = val + " mg/l H2S";
                        }
                        if (Convert.ToDouble(stp["NH3Concentration"]) > 0)
                        {
                            currentRow++;
                            r = (workSheet.Cells[currentRow + 1, 1] as Excel.Range).EntireRow;
                            r.Insert(Excel.XlInsertShiftDirection.xlShiftDown);
                            val = string.Format(UnitHelper.NumberFormat, "{0:0.00}",
                                    stp["NH3Concentration"]);
                            workSheet.Cells[currentRow, 1] = "Strip " + spc + " Feed to";
                            workSheet.Cells[currentRow, 4] = val + " mg/l NH3";
                        }
                    }
                }
            }
            // Preproduct stripping exists only in the two three-pass layouts, so this flag is
            // ignored elsewhere.
            if (FlowsheetData.isThreePassInter || FlowsheetData.isThreePass)
            {
                /* Print Preproduct Stripping Spec */
                if (FlowsheetData.isPreProductStripper)
                {
                    // Key 3 is the preproduct stripper row.
                    stp = WinflowsData.Stripping.Rows.Find(3);
                    if (stp != null)
                    {
                        if (Convert.ToDouble(stp["CO2Concentration"]) > 0)
                        {
                            currentRow++;
                            r = (workSheet.Cells[currentRow + 1, 1] as Excel.Range).EntireRow;
                            r.Insert(Excel.XlInsertShiftDirection.xlShiftDown);
                            val = string.Format(UnitHelper.NumberFormat, "{0:0.00}",
                                    stp["CO2Concentration"]);
                            workSheet.Cells[currentRow, 1] = "Strip Preproduct Feed to";
                            workSheet.Cells[currentRow, 4] = val + " mg/l CO2";
                        }
                        if (Convert.ToDouble(stp["H2SConcentration"]) > 0)
                        {
                            currentRow++;
                            r = (workSheet.Cells[currentRow + 1, 1] as Excel.Range).EntireRow;
                            r.Insert(Excel.XlInsertShiftDirection.xlShiftDown);
                            val = string.Format(UnitHelper.NumberFormat, "{0:0.00}",
                                    stp["H2SConcentration"]);
                            workSheet.Cells[currentRow, 1] = "Strip Preproduct Feed to";
                            workSheet.Cells[currentRow, 4] = val + " mg/l H2S";
                        }
                        if (Convert.ToDouble(stp["NH3Concentration"]) > 0)
                        {
                            currentRow++;
                            r = (workSheet.Cells[currentRow + 1, 1] as Excel.Range).EntireRow;
                            r.Insert(Excel.XlInsertShiftDirection.xlShiftDown);
                            val = string.Format(UnitHelper.NumberFormat, "{0:0.00}",
                                    stp["NH3Concentration"]);
                            workSheet.Cells[currentRow, 1] = "Strip Preproduct Feed to";
                            workSheet.Cells[currentRow, 4] = val + " mg/l NH3";
                        }
                    }
                }
            }
            /* Print Product Stripping Spec */
            if (FlowsheetData.isProductStripper)
            {
                // Key 4 is the product stripper row. Like the feed block, it is not gated by any
                // pass or stage flag.
                stp = WinflowsData.Stripping.Rows.Find(4);
                if (stp != null)
                {
                    // Product lines continue from whatever currentRow the earlier blocks left.
                    // With one feed line and one product line, they take the first and second rows
                    // under the heading.
                    if (Convert.ToDouble(stp["CO2Concentration"]) > 0)
                    {
                        currentRow++;
                        r = (workSheet.Cells[currentRow + 1, 1] as Excel.Range).EntireRow;
                        r.Insert(Excel.XlInsertShiftDirection.xlShiftDown);
                        val = string.Format(UnitHelper.NumberFormat, "{0:0.00}",
                                stp["CO2Concentration"]);
                        workSheet.Cells[currentRow, 1] = "Strip Product to";
                        workSheet.Cells[currentRow, 4] = val + " mg/l CO2";
                    }
                    if (Convert.ToDouble(stp["H2SConcentration"]) > 0)
                    {
                        currentRow++;
                        r = (workSheet.Cells[currentRow + 1, 1] as Excel.Range).EntireRow;
                        r.Insert(Excel.XlInsertShiftDirection.xlShiftDown);
                        val = string.Format(UnitHelper.NumberFormat, "{0:0.00}",
                                stp["H2SConcentration"]);
                        workSheet.Cells[currentRow, 1] = "Strip Product to";
                        workSheet.Cells[currentRow, 4] = val + " mg/l H2S";
                    }
                    if (Convert.ToDouble(stp["NH3Concentration"]) > 0)
                    {
                        currentRow++;
                        r = (workSheet.Cells[currentRow + 1, 1] as Excel.Range).EntireRow;
                        r.Insert(Excel.XlInsertShiftDirection.xlShiftDown);
                        val = string.Format(UnitHelper.NumberFormat, "{0:0.00}",
                                stp["NH3Concentration"]);
                        // The product label omits the word Feed, unlike the other three blocks.
                        workSheet.Cells[currentRow, 1] = "Strip Product to";
                        workSheet.Cells[currentRow, 4] = val + " mg/l NH3";
                    }
                }
            }
        }
    }
}
