/*
 * Fills Excel worksheets with the chemical dosing rows and the energy-recovery device parameter
 * tables, and reads which report sections are switched on. ProcessDoseSection writes one row per
 * active dosing point, starting at the row it is given. It then leaves the next free row in
 * RowAfterPumpSection and the last written chemical ID in SoftnerID. WorkExchanger, PressExchanger
 * and PeltonWheel each fill a fixed layout: values go in column 6 and unit labels in column 4,
 * starting at row 7, with a four-row gap before the second block. They read the shared pressUnit
 * and flowUnit labels, which must already be set. CheckReportOptions loads the section flags from
 * the application config and then clears the EDI and ERD flags when the flowsheet has no such
 * equipment.
 */
using System;
using System.Configuration;
using System.Data;
using System.Windows.Forms;
using AppUI.Data;
using AppUI.Utility;
using Excel = Excel9;
using FT = AppUI.FlowsheetData;
using GD = AppUI.Globals;
using WFE = System.Windows.Forms.Cursor;

namespace AppUI {
    partial class ExcelReport {

        /// <summary>
        /// Writes one row for each dosing point that is switched on in the flowsheet and has a
        /// chemical picked, so rows are packed with no gaps. Dosing rows are found by key in this
        /// fixed order: 1 feed, 2 after feed, 3 inter, 4 pre-product, then 6 before 5. Keys 3 and 4
        /// are only read for two-stage or multi-pass layouts. Columns: 1 label, 4 optional NaCl
        /// marker, 5 daily flow, 6 added amount, 8 target kind, 9 target value.
        /// </summary>
        private void ProcessDoseSection(Excel.Worksheet ws, int row)
        {
            // Reused for each dosing point; reassigned before every use.
            DataRow aRow = null;
            string type = string.Empty;
            string value;
            float flow =0;

            // 1 × 24 × 60 × 60 = 86400, the number of seconds in a day, used to turn per-second
            // rates into daily amounts.
            float seconds = 1 * 24 * 60 * 60;
            if (FT.isFeedPreDose)
            {
                // Rows.Find returns null when key 1 is absent, and the null check below then skips
                // the row.
                aRow = WinflowsData.Dosing.Rows.Find(1);
                // A chemical ID of 0 counts as no chemical, so the point is skipped and row does
                // not move.
                if (aRow != null && Convert.ToInt32(aRow["chemicalID"]) != 0)
                {
                    // For chemical ID 10 the label gets a trailing "#" and column 4 gets "NaCl";
                    // other chemicals leave column 4 untouched.
                    if (Convert.ToInt32(aRow["chemicalID"]) == 10)
                    {
                        // Assumes the ID exists in MasterData.Chemicals; Find would return null
                        // and indexing it would throw.
                        ws.Cells[row, 1] = MasterData.Chemicals.Rows.Find(aRow["chemicalID"])["Type"] + " in Feed #";
                        ws.Cells[row, 4] = "NaCl";
                    }
                    else
                    {
                        ws.Cells[row, 1] = MasterData.Chemicals.Rows.Find(aRow["chemicalID"])["Type"] + " in Feed";
                    }
                    // Overwritten by every point that writes a row, so after the method it holds
                    // the chemical of the last row written.
                    SoftnerID = Convert.ToInt32(aRow["chemicalID"]);
                    // Example: a FlowRateKGPS of 0.001 gives 0.001 × 86400 = 86.4, shown as
                    // "86.40".
                    flow = Utilities.GetValue(aRow["FlowRateKGPS"]) * seconds;
                    ws.Cells[row, 5] = flow.ToString("0.00"); flow = 0;
                    // Scaled by 1000 before display; for example 0.005 becomes "5.00".
                    flow = Utilities.GetValue(aRow["AddedKGPCM"]) * 1000;
                    ws.Cells[row, 6] = flow.ToString("0.00");
                    // DosingOption picks which target is reported: 1 pH, 2 total hardness, 3
                    // alkalinity. Any other value, 0 included, falls to LSI.
                    if (Utilities.GetValue(aRow["DosingOption"]) == 1)
                    {
                        type = "pH"; value = Convert.ToString(aRow["Targetph"]);
                    }
                    else if (Utilities.GetValue(aRow["DosingOption"]) == 2)
                    {
                        type = "ppm TH"; value = Convert.ToString(aRow["TotalHardness"]);
                    }
                    else if (Utilities.GetValue(aRow["DosingOption"]) == 3)
                    {
                        type = "Alkalinity"; value = Convert.ToString(aRow["TargetAlkalinity"]);
                    }
                    else
                    {
                        type = "LSI"; value = Convert.ToString(aRow["TargetLSI"]);
                    }
                    ws.Cells[row, 8] = type;
                    ws.Cells[row, 9] = value;
                    // Only advances when a row was written, so the next dosing point lands
                    // directly below.
                    row = row + 1;
                }
            }

            // Same steps as the feed point, for dosing row key 2 with the "AfterFeed" label.
            if (FT.isFeedAfterDose == true)
            {
                aRow = WinflowsData.Dosing.Rows.Find(2);
                if (aRow != null && Convert.ToInt32(aRow["chemicalID"]) != 0)
                {
                    if (Convert.ToInt32(aRow["chemicalID"]) == 10)
                    {
                        ws.Cells[row, 1] = MasterData.Chemicals.Rows.Find(aRow["chemicalID"])["Type"] + " in AfterFeed #";
                        ws.Cells[row, 4] = "NaCl";
                    }
                    else
                    {
                        ws.Cells[row, 1] = MasterData.Chemicals.Rows.Find(aRow["chemicalID"])["Type"] + " in AfterFeed";
                    }
                    SoftnerID = Convert.ToInt32(aRow["chemicalID"]);
                    flow = Utilities.GetValue(aRow["FlowRateKGPS"]) * seconds;
                    ws.Cells[row, 5] = flow.ToString("0.00");
                    // Column 5 is already written at this point, so clearing flow does not affect
                    // it.
                    flow = 0;
                    flow = Utilities.GetValue(aRow["AddedKGPCM"]) * 1000;
                    ws.Cells[row, 6] = flow.ToString("0.00");
                    if (Utilities.GetValue(aRow["DosingOption"]) == 1)
                    {
                        type = "pH"; value = Convert.ToString(aRow["Targetph"]);
                    }
                    else if (Utilities.GetValue(aRow["DosingOption"]) == 2)
                    {
                        type = "ppm TH"; value = Convert.ToString(aRow["TotalHardness"]);
                    }
                    else if (Utilities.GetValue(aRow["DosingOption"]) == 3)
                    {
                        type = "Alkalinity"; value = Convert.ToString(aRow["TargetAlkalinity"]);
                    }
                    else
                    {
                        type = "LSI"; value = Convert.ToString(aRow["TargetLSI"]);
                    }
                    // Column 9 is written before column 8 here; the order has no effect on the
                    // result.
                    ws.Cells[row, 9] = value;
                    ws.Cells[row, 8] = type;
                    row = row + 1;
                }
            }
            // The inter and pre-product points only exist in these layouts, so rows 3 and 4 are
            // ignored for single-stage, single-pass designs even if they are set.
            if ((FT.isTwoStage ||
             FT.isTwoPass ||
             FT.isThreePass ||
             FT.isThreePassInter) == true)
            {
                if (FT.isInterDose == true)
                {
                    // Inter-stage dosing is looked up under key 3.
                    aRow = WinflowsData.Dosing.Rows.Find(3);
                    if (aRow != null && Convert.ToInt32(aRow["chemicalID"]) != 0)
                    {
                        if (Convert.ToInt32(aRow["chemicalID"]) == 10)
                        {
                            ws.Cells[row, 1] = MasterData.Chemicals.Rows.Find(aRow["chemicalID"])["Type"] + " in Inter #";
                            ws.Cells[row, 4] = "NaCl";
                        }
                        else
                        {
                            ws.Cells[row, 1] = MasterData.Chemicals.Rows.Find(aRow["chemicalID"])["Type"] + " in Inter";
                        }
                        SoftnerID = Convert.ToInt32(aRow["chemicalID"]);
                        flow = Utilities.GetValue(aRow["FlowRateKGPS"]) * seconds;
                        ws.Cells[row, 5] = flow.ToString("0.00");
                        flow = 0;
                        flow = Utilities.GetValue(aRow["AddedKGPCM"]) * 1000;
                        ws.Cells[row, 6] = flow.ToString("0.00");
                        if (Utilities.GetValue(aRow["DosingOption"]) == 1)
                        {
                            type = "pH"; value = Convert.ToString(aRow["Targetph"]);
                        }
                        else if (Utilities.GetValue(aRow["DosingOption"]) == 2)
                        {
                            type = "ppm TH"; value = Convert.ToString(aRow["TotalHardness"]);
                        }
                        else if (Utilities.GetValue(aRow["DosingOption"]) == 3)
                        {
                            type = "Alkalinity"; value = Convert.ToString(aRow["TargetAlkalinity"]);
                        }
                        else
                        {
                            type = "LSI"; value = Convert.ToString(aRow["TargetLSI"]);
                        }
                        ws.Cells[row, 9] = value;
                        ws.Cells[row, 8] = type;
                        row = row + 1;
                    }
                }
                if (FT.isPreProductDose == true)
                {
                    // Pre-product dosing is looked up under key 4.
                    aRow = WinflowsData.Dosing.Rows.Find(4);
                    if (aRow != null && Convert.ToInt32(aRow["chemicalID"]) != 0)
                    {
                        if (Convert.ToInt32(aRow["chemicalID"]) == 10)
                        {
                            ws.Cells[row, 1] = MasterData.Chemicals.Rows.Find(aRow["chemicalID"])["Type"] + " in PreProduct #";
                            ws.Cells[row, 4] = "NaCl";
                        }
                        else
                        {
                            ws.Cells[row, 1] = MasterData.Chemicals.Rows.Find(aRow["chemicalID"])["Type"] + " in PreProduct";
                        }
                        SoftnerID = Convert.ToInt32(aRow["chemicalID"]);
                        flow = Utilities.GetValue(aRow["FlowRateKGPS"]) * seconds;
                        ws.Cells[row, 5] = flow.ToString("0.00");
                        flow = 0;
                        flow = Utilities.GetValue(aRow["AddedKGPCM"]) * 1000;
                        ws.Cells[row, 6] = flow.ToString("0.00");
                        if (Utilities.GetValue(aRow["DosingOption"]) == 1)
                        {
                            type = "pH"; value = Convert.ToString(aRow["Targetph"]);
                        }
                        else if (Utilities.GetValue(aRow["DosingOption"]) == 2)
                        {
                            type = "ppm TH"; value = Convert.ToString(aRow["TotalHardness"]);
                        }
                        else if (Utilities.GetValue(aRow["DosingOption"]) == 3)
                        {
                            type = "Alkalinity"; value = Convert.ToString(aRow["TargetAlkalinity"]);
                        }
                        else
                        {
                            type = "LSI"; value = Convert.ToString(aRow["TargetLSI"]);
                        }
                        ws.Cells[row, 9] = value;
                        ws.Cells[row, 8] = type;
                        row = row + 1;
                    }
                }
            }

            // Dosing row 6 is labelled "Product 1" and is written before row 5.
            if (FT.isProduct1Dose == true)
            {
                aRow = WinflowsData.Dosing.Rows.Find(6);
                if (aRow != null && Convert.ToInt32(aRow["chemicalID"]) != 0)
                {
                    if (Convert.ToInt32(aRow["chemicalID"]) == 10)
                    {
                        ws.Cells[row, 1] = MasterData.Chemicals.Rows.Find(aRow["chemicalID"])["Type"] + " in Product 1 #";
                        ws.Cells[row, 4] = "NaCl";
                    }
                    else
                    {
                        ws.Cells[row, 1] = MasterData.Chemicals.Rows.Find(aRow["chemicalID"])["Type"] + " in Product 1";
                    }
                    SoftnerID = Convert.ToInt32(aRow["chemicalID"]);
                    flow = Utilities.GetValue(aRow["FlowRateKGPS"]) * seconds;
                    ws.Cells[row, 5] = flow.ToString("0.00");
                    flow = 0;
                    flow = Utilities.GetValue(aRow["AddedKGPCM"]) * 1000;
                    ws.Cells[row, 6] = flow.ToString("0.00");
                    if (Utilities.GetValue(aRow["DosingOption"]) == 1)
                    {
                        type = "pH"; value = Convert.ToString(aRow["Targetph"]);
                    }
                    else if (Utilities.GetValue(aRow["DosingOption"]) == 2)
                    {
                        type = "ppm TH"; value = Convert.ToString(aRow["TotalHardness"]);
                    }
                    else if (Utilities.GetValue(aRow["DosingOption"]) == 3)
                    {
                        type = "Alkalinity"; value = Convert.ToString(aRow["TargetAlkalinity"]);
                    }
                    else
                    {
                        type = "LSI"; value = Convert.ToString(aRow["TargetLSI"]);
                    }
                    ws.Cells[row, 9] = value;
                    ws.Cells[row, 8] = type;
                    row = row + 1;
                }
            }
            if (FT.isProductDose == true)
            {
                // Dosing row 5 is labelled "Product 2", so it appears after row 6 on the sheet.
                aRow = WinflowsData.Dosing.Rows.Find(5);
                if (aRow != null && Convert.ToInt32(aRow["chemicalID"]) != 0)
                {
                    if (Convert.ToInt32(aRow["chemicalID"]) == 10)
                    {
                        ws.Cells[row, 1] = MasterData.Chemicals.Rows.Find(aRow["chemicalID"])["Type"] + " in Product 2 #";
                        ws.Cells[row, 4] = "NaCl";
                    }
                    else
                    {
                        ws.Cells[row, 1] = MasterData.Chemicals.Rows.Find(aRow["chemicalID"])["Type"] + " in Product 2";
                    }
                    SoftnerID = Convert.ToInt32(aRow["chemicalID"]);
                    flow = Utilities.GetValue(aRow["FlowRateKGPS"]) * seconds;
                    ws.Cells[row, 5] = flow.ToString("0.00");
                    flow = 0;
                    flow = Utilities.GetValue(aRow["AddedKGPCM"]) * 1000;
                    ws.Cells[row, 6] = flow.ToString("0.00");
                    if (Utilities.GetValue(aRow["DosingOption"]) == 1)
                    {
                        type = "pH"; value = Convert.ToString(aRow["Targetph"]);
                    }
                    else if (Utilities.GetValue(aRow["DosingOption"]) == 2)
                    {
                        type = "ppm TH"; value = Convert.ToString(aRow["TotalHardness"]);
                    }
                    else if (Utilities.GetValue(aRow["DosingOption"]) == 3)
                    {
                        type = "Alkalinity"; value = Convert.ToString(aRow["TargetAlkalinity"]);
                    }
                    else
                    {
                        type = "LSI"; value = Convert.ToString(aRow["TargetLSI"]);
                    }
                    ws.Cells[row, 9] = value;
                    ws.Cells[row, 8] = type;
                    row = row + 1;
                }
            }

            // Next free row below the dosing block. If no point wrote a row, this equals the row
            // passed in.
            RowAfterPumpSection=row;
        }

        /// <summary>
        /// Writes the work exchanger sheet in two blocks. First come the ParamType 1 settings, with
        /// an optional recirculation pump row. Then, after a gap, come the ParamType 2 to 4 results
        /// with some parameters left out. Every written value is converted to the user's pressure,
        /// flow or power unit according to its UnitID.
        /// </summary>
        private void WorkExchanger(Excel.Worksheet ws)
        {
            // Values go in column Param (6) and unit labels in Param - 2 (4); data starts at row
            // 7.
            int row = 7, Param = 6;
            double Dvalue = 0;
            int ERD;
            // The device kind comes from the first cell of the first ERDLocator row. An empty
            // table gives 0, which matches neither special case below.
            if (WinflowsData.ERDLocator.Rows.Count > 0)
                ERD = Convert.ToInt32(WinflowsData.ERDLocator.Rows[0][0]);
            else
                ERD = 0;
            DataRow[] rows;
            rows = WinflowsData.WorkExchanger.Select("ParamType = 1");
            foreach (DataRow temprow in rows)
            {
                // UnitID picks the conversion: 2 pressure, 3 flow, 5 power. Anything else is
                // written as stored, with the row's own Unit text.
                if (Utilities.GetValue(temprow["UnitID"]) == 2)
                {
                    Dvalue = UnitHelper.ToExtPres(Utilities.GetValue(temprow["Value"]), UnitHelper.PresUnit);
                    ws.Cells[row, Param - 2] = pressUnit;
                }
                else if (Utilities.GetValue(temprow["UnitID"]) == 3)
                {
                    Dvalue = UnitHelper.ToExtFlow(Utilities.GetValue(temprow["Value"]), UnitHelper.FlowUnit);
                    ws.Cells[row, Param - 2] = flowUnit;
                }
                else if (Utilities.GetValue(temprow["UnitID"]) == 5)
                {
                    Dvalue = UnitHelper.ToExtPower(Utilities.GetValue(temprow["Value"]), UnitHelper.PowerUnit);
                    ws.Cells[row, Param - 2] = UnitHelper.GetUnitName(5, UnitHelper.PowerUnit);
                }
                else
                {
                    Dvalue = Utilities.GetValue(temprow["Value"]);
                    ws.Cells[row, Param - 2] = Convert.ToString(temprow["Unit"]);
                }

                // ParamID 1 is shown as a mode word: a value of exactly 1 becomes "Auto" and any
                // other value "Manual". Higher IDs are written as numbers.
                if (Convert.ToInt32(temprow["ParamID"]) > 1)
                {
                    ws.Cells[row, Param] = Dvalue;
                }
                else
                {
                    ws.Cells[row, Param] =  Dvalue==1?"Auto":"Manual";
                }
                row = row + 1;
            }
            // With ERD 2 an extra recirculation pump row is written, using the shared MainFeedFlow
            // with the flow unit label. Its value is only filled when the WorkExchanger table has
            // rows.
            if (ERD == 2)
            {
                ws.Cells[row, 1] = "Recirculation Pump Flow Rate";
                ws.Cells[row, Param - 2] = flowUnit;
                if (WinflowsData.WorkExchanger.Rows.Count > 0)
                    ws.Cells[row, Param] = MainFeedFlow;
                row = row + 1;
            }
            else
            {
                // Both branches advance one row, so the second block starts at the same place
                // whether or not the pump row was written.
                row = row + 1;
            }
            // Leaves the second block four rows below the last settings row. Example: three
            // ParamType 1 rows fill rows 7 to 9, row becomes 10, then 11, then 14.
            row = row + 3;
            rows = WinflowsData.WorkExchanger.Select("ParamType = 2 or ParamType = 3 or ParamType = 4");
            foreach (DataRow temprow in rows)
            {
                // With ERD 1, ParamIDs 13 to 17 are dropped entirely and take no row.
                if (ERD == 1 && (Convert.ToInt32(temprow["ParamID"]) == 13 || Convert.ToInt32(temprow["ParamID"]) == 14 || Convert.ToInt32(temprow["ParamID"]) == 15 || Convert.ToInt32(temprow["ParamID"]) == 16 || Convert.ToInt32(temprow["ParamID"]) == 17))
                {}
                else
                {
                    if (Utilities.GetValue(temprow["UnitID"]) == 2)
                    {
                        Dvalue = UnitHelper.ToExtPres(Utilities.GetValue(temprow["Value"]), UnitHelper.PresUnit);
                        ws.Cells[row, Param - 2] = pressUnit;
                    }
                    else if (Utilities.GetValue(temprow["UnitID"]) == 3)
                    {
                        Dvalue = UnitHelper.ToExtFlow(Utilities.GetValue(temprow["Value"]), UnitHelper.FlowUnit);
                        ws.Cells[row, Param - 2] = flowUnit;
                    }
                    else if (Utilities.GetValue(temprow["UnitID"]) == 5)
                    {
                        // Power rows whose value at column index 3 is 29 or 25 are skipped. The
                        // continue jumps past row = row + 1, so no blank row is left.
                        if (Utilities.GetValue(temprow[3]) == 29 || Utilities.GetValue(temprow[3]) == 25)
                            continue;
                        Dvalue = UnitHelper.ToExtPower(Utilities.GetValue(temprow["Value"]), UnitHelper.PowerUnit);
                        ws.Cells[row, Param - 2] = UnitHelper.GetUnitName(5, UnitHelper.PowerUnit);
                    }
                    else
                    {
                        // Rows without a converted unit are skipped when column index 3 holds 23,
                        // 24, 26, 27 or 28; the rest write column index 4 as a label.
                        if (Utilities.GetValue(temprow[3]) == 23 || Utilities.GetValue(temprow[3]) == 24 || Utilities.GetValue(temprow[3]) == 26 || Utilities.GetValue(temprow[3]) == 27 || Utilities.GetValue(temprow[3]) == 28)
                            continue;
                        ws.Cells[row, 1] = temprow[4].ToString();
                        Dvalue = Utilities.GetValue(temprow["Value"]);
                        ws.Cells[row, Param - 2] = Convert.ToString(temprow["Unit"]);
                    }
                    // For every ParamID except 13, the Parameter name replaces any label just
                    // written in column 1.
                    if (Convert.ToInt32(temprow["ParamID"]) != 13)
                    {
                        ws.Cells[row, 1] = temprow["Parameter"];
                        ws.Cells[row, Param] = Dvalue;
                    }
                    else
                        ws.Cells[row, Param] = MasterData.WorkExchModels.Rows.Find(Dvalue)["WorkExchModelName"];
                    row = row + 1;
                }

            }
        }  
        /// <summary>
        /// Writes the pressure exchanger sheet with the same layout as the work exchanger: settings
        /// from row 7, results four rows lower, then a bold note saying where the turbo charger
        /// sits. Unlike the work exchanger, every row writes its Parameter name to column 1.
        /// </summary>
        private void PressExchanger(Excel.Worksheet ws)
        {
            int row = 7, Param = 6;
            double Dvalue = 0;
            DataRow[] rows;
            // Every ParamType 1 row is written; no parameter is filtered out in this block.
            rows = WinflowsData.PressureExchanger.Select("ParamType = 1");
            foreach (DataRow temprow in rows)
            {
                if (Utilities.GetValue(temprow["UnitID"]) == 2)
                {
                    Dvalue = UnitHelper.ToExtPres(Utilities.GetValue(temprow["Value"]), UnitHelper.PresUnit);
                    ws.Cells[row, Param - 2] = pressUnit;
                }
                else if (Utilities.GetValue(temprow["UnitID"]) == 3)
                {
                    // Flow settings here are converted to the user's flow unit, which the sheet
                    // shows beside them.
                    Dvalue = UnitHelper.ToExtFlow(Utilities.GetValue(temprow["Value"]), UnitHelper.FlowUnit);
                    ws.Cells[row, Param - 2] = flowUnit;
                }
                else if (Utilities.GetValue(temprow["UnitID"]) == 5)
                {
                    Dvalue = UnitHelper.ToExtPower(Utilities.GetValue(temprow["Value"]), UnitHelper.PowerUnit);
                    ws.Cells[row, Param - 2] = UnitHelper.GetUnitName(5, UnitHelper.PowerUnit);
                }
                else
                {
                    Dvalue = Utilities.GetValue(temprow["Value"]);
                    ws.Cells[row, Param - 2] = Convert.ToString(temprow["Unit"]);
                }
                ws.Cells[row, 1] = temprow["Parameter"];
                ws.Cells[row, Param] = Dvalue;
                row = row + 1;
            }
            // Same four-row gap as in the work exchanger sheet: three blank rows below the last
            // settings row.
            row = row + 3;
            rows = WinflowsData.PressureExchanger.Select("ParamType = 2");
            foreach (DataRow temprow in rows)
            {
                // When the turbo charger sits on a stage after the first, ParamIds 14 to 18 are
                // left out and take no row.
                if(Globals.TurboOnStage>1 && Utilities.GetValue(temprow["ParamId"])>13 && Utilities.GetValue(temprow["ParamId"])<19)
                {}
                else
                {
                    if (Utilities.GetValue(temprow["UnitID"]) == 2)
                    {
                        Dvalue = UnitHelper.ToExtPres(Utilities.GetValue(temprow["Value"]), UnitHelper.PresUnit);
                        ws.Cells[row, Param - 2] = pressUnit;
                    }
                    else if (Utilities.GetValue(temprow["UnitID"]) == 3)
                    {
                        Dvalue = UnitHelper.ToExtFlow(Utilities.GetValue(temprow["Value"]), UnitHelper.FlowUnit);
                        ws.Cells[row, Param - 2] = flowUnit;
                    }
                    else if (Utilities.GetValue(temprow["UnitID"]) == 5)
                    {
                        Dvalue = UnitHelper.ToExtPower(Utilities.GetValue(temprow["Value"]), UnitHelper.PowerUnit);
                        ws.Cells[row, Param - 2] = UnitHelper.GetUnitName(5, UnitHelper.PowerUnit);
                    }
                    else
                    {
                        Dvalue = Utilities.GetValue(temprow["Value"]);
                        ws.Cells[row, Param - 2] = Convert.ToString(temprow["Unit"]);
                    }
                    ws.Cells[row, 1] = temprow["Parameter"];
                    ws.Cells[row, Param] = Dvalue;
                    row = row + 1;
                }
            }
            // The note goes four rows below the last result row.
            row = row + 3;
            // TurboOnStage 1 gets a fixed wording. Any other value is written as a number, for
            // example 2 gives "Note: Turbo Charger placed before Stage-2".
            if (Globals.TurboOnStage == 1)
            {
                ws.Cells[row, 1] = "Note: Turbo Charger placed in front of 1st Stage";
            }
            else
            {
                ws.Cells[row, 1] = "Note: Turbo Charger placed before Stage-" + Globals.TurboOnStage;
            }
            // Stores the one-cell range in the shared rng field before bolding it, so rng points
            // at this note cell afterwards.
            rng = ws.get_Range(ws.Cells[row, 1], ws.Cells[row, 1]);
            rng.Font.Bold = true;
        }
        /// <summary>
        /// Writes the Pelton wheel sheet with the same two-block layout and unit conversion as the
        /// other exchangers. No parameter is skipped, and column 1 is not written here, so only
        /// units and values go on the sheet.
        /// </summary>
        private void PeltonWheel(Excel.Worksheet ws)
        {
            int row = 7, Param = 6;
            double Dvalue = 0;
            DataRow[] rows;
            rows = WinflowsData.PeltonWheel.Select("ParamType = 1");
            foreach (DataRow temprow in rows)
            {
                if (Utilities.GetValue(temprow["UnitID"]) == 2)
                {
                    Dvalue = UnitHelper.ToExtPres(Utilities.GetValue(temprow["Value"]), UnitHelper.PresUnit);
                    ws.Cells[row, Param - 2] = pressUnit;
                }
                else if (Utilities.GetValue(temprow["UnitID"]) == 3)
                {
                    Dvalue = UnitHelper.ToExtFlow(Utilities.GetValue(temprow["Value"]), UnitHelper.FlowUnit);
                    ws.Cells[row, Param - 2] = flowUnit;
                }
                else if (Utilities.GetValue(temprow["UnitID"]) == 5)
                {
                    Dvalue = UnitHelper.ToExtPower(Utilities.GetValue(temprow["Value"]), UnitHelper.PowerUnit);
                    ws.Cells[row, Param - 2] = UnitHelper.GetUnitName(5, UnitHelper.PowerUnit);
                }
                else
                {
                    Dvalue = Utilities.GetValue(temprow["Value"]);
                    ws.Cells[row, Param - 2] = Convert.ToString(temprow["Unit"]);
                }
                ws.Cells[row, Param] = Dvalue;
                row = row + 1;
            }
            // Second block starts four rows below the last ParamType 1 row, as on the other
            // exchanger sheets.
            row = row + 3;
            rows = WinflowsData.PeltonWheel.Select("ParamType = 2");
            foreach (DataRow temprow in rows)
            {
                if (Utilities.GetValue(temprow["UnitID"]) == 2)
                {
                    Dvalue = UnitHelper.ToExtPres(Utilities.GetValue(temprow["Value"]), UnitHelper.PresUnit);
                    ws.Cells[row, Param - 2] = pressUnit;
                }
                else if (Utilities.GetValue(temprow["UnitID"]) == 3)
                {
                    Dvalue = UnitHelper.ToExtFlow(Utilities.GetValue(temprow["Value"]), UnitHelper.FlowUnit);
                    ws.Cells[row, Param - 2] = flowUnit;
                }
                else if (Utilities.GetValue(temprow["UnitID"]) == 5)
                {
                    Dvalue = UnitHelper.ToExtPower(Utilities.GetValue(temprow["Value"]), UnitHelper.PowerUnit);
                    ws.Cells[row, Param - 2] = UnitHelper.GetUnitName(5, UnitHelper.PowerUnit);
                }
                else
                {
                    Dvalue = Utilities.GetValue(temprow["Value"]);
                    ws.Cells[row, Param - 2] = Convert.ToString(temprow["Unit"]);
                }
                ws.Cells[row, Param] = Dvalue;
                row = row + 1;
            }
        }

        /// <summary>
        /// Loads the report section flags from the executable's appSettings, then turns off
        /// sections that the current flowsheet cannot fill. Each key must exist: a missing key
        /// makes Settings[...] null and reading Value throws. Values must parse as booleans such as
        /// "True" or "false", or Convert.ToBoolean throws FormatException.
        /// </summary>
        private void CheckReportOptions()
        {
            // Reads the configuration file beside the executable, not a per-user file.
            System.Configuration.Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            isInputSummary = Convert.ToBoolean(config.AppSettings.Settings["InputSummary"].Value);
            isResultsSummary = Convert.ToBoolean(config.AppSettings.Settings["ResultSummary"].Value);
            isProcessSummary = Convert.ToBoolean(config.AppSettings.Settings["ProcessSummary"].Value);
            isStreamsInfo = Convert.ToBoolean(config.AppSettings.Settings["StreamsInfo"].Value);
            isElementDetail = Convert.ToBoolean(config.AppSettings.Settings["ElementDetail"].Value);
            isEDI = Convert.ToBoolean(config.AppSettings.Settings["EDI"].Value);
            isERD = Convert.ToBoolean(config.AppSettings.Settings["ERD"].Value);
            isCapex = Convert.ToBoolean(config.AppSettings.Settings["CapexOpex"].Value);
            // These checks can only clear a flag. A section switched off in the config is never
            // switched back on here.
            if (FlowsheetData.isEDI == false)
            {
                isEDI = false;
            }
            // The ERD section stays on only if the flowsheet has at least one of the ERI, turbo or
            // Pelton devices.
            if (FlowsheetData.isERI == false && FlowsheetData.isTurbo==false && FlowsheetData.isPelton==false)
            {
                isERD = false;
            }
        }
    }
}
