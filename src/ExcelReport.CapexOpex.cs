/*
 * Fills a cost worksheet from the CapexOthers and CapexMemb tables by writing values and Excel
 * formulas into fixed cells. Flow figures go to D7 and D8, and most per-row formulas divide by
 * both. CapexMemb rows are listed from row 13, inserting sheet rows as they go, and their totals
 * row is given a name. Chem, Pump and Stripper blocks are then placed relative to that totals row.
 * The final two cells combine totals from every block.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using AppUI.Data;
using static AppUI.Data.WinflowsData;
using AppUI.Utility;
using Excel9;

namespace AppUI
{
    internal partial class ExcelReport
    {
        private string flowUnit = string.Empty;
        private string pressUnit = string.Empty;
        private string tempUnit = string.Empty;
        private string fluxUnit = string.Empty;
        private string designName = string.Empty;
        private string version = string.Empty;
        private string dbVersion = string.Empty;
        private bool isInputSummary = true;
        private bool isResultsSummary = true;
        private bool isProcessSummary = true;
        private bool isStreamsInfo = true;
        private bool isEDI = true;
        private Stopwatch watch = new Stopwatch();
        private string path = string.Empty;
        private ROData tempROData = new ROData(6);

        public ExcelReport()
        {
        }

        #region "capex"

        /// <summary>
        /// Does nothing unless both CapexOthers and CapexMemb have rows.
        /// </summary>
        private void CapexOpexSheet(Worksheet ws)
        {
            Range range = null;
            if (WinflowsDataBase.CapexOthers.Rows.Count == 0) return;
            if (WinflowsDataBase.CapexMemb.Rows.Count == 0) return;

            // D7 holds the first 'Flow' row's Cost divided by 1000, or 0 if there is none. D8
            // holds 8% of the Cost of the row found by key 0, divided by 1000. For example, a Flow
            // cost of 50000 gives D7 = 50.
            int row = 7;

            double flow = 0;
            DataRow[] flowrow = AppUI.Data.WinflowsData.CapexOthers.Select("item = 'Flow'");
            if (flowrow.Length > 0)
                flow = Utilities.GetValue(flowrow[0]["Cost"])/1000;
            ws.Cells[row, 4] = flow;
            row++;
            flow = 0.08 * Utilities.GetValue(WinflowsDataBase.CapexOthers.Rows.Find(0)["Cost"])/1000;
            ws.Cells[row, 4] = flow;

            row = 13;

            int prevrow = 13;

            foreach (DataRow row2 in AppUI.Data.WinflowsData.CapexMemb.Rows)
            {
                // Every row after the first inserts a blank row at the current position. This
                // pushes the template content below down, so the totals row and all later blocks
                // shift by one per extra entry.
                if (row > 13)
                {
                    if (ws.Cells[row, 1] is Range)
                    {
                        range = (Range)((Range)(ws.Cells[row, 1])).EntireRow;
                        range.Insert();
                    } 
                }
                // Element 900 takes its name from the first CF row's second column. The name is
                // cut from the first space, with a length based on the position of " Filter
                // Cartridges at ". Other elements use the model found through MasterData.
                if ((AppUI.Utility.Utilities.GetValue(row2["ElementID"])) == (float)900)
                {
                    string piecesOfCF = string.Empty;
                    string prefix, derived;
                    if (WinflowsDataBase.CF.Rows.Count > 0)
                    {
                        prefix = Convert.ToString(WinflowsDataBase.CF.Rows[0][1]);
                        if (prefix.Trim().Length > 0)
                        {
                            derived = prefix.Substring(0, prefix.IndexOf(" "));
                            piecesOfCF = prefix.Substring(prefix.IndexOf(" "), prefix.IndexOf(" Filter Cartridges at ") - derived.Length);
                        }
                    }
                    ws.Cells[row, 1] = piecesOfCF;
                }
                else
                {
                    ws.Cells[row, 1] = ArrayCalculation.elementInfo[MasterData.FindElement(Convert.ToInt32(row2["elementid"]))].model;
                }
                ws.Cells[row, 2] = Convert.ToInt32(row2["ElemCount"]);
                ws.Cells[row, 3] = (int)(Utilities.GetValue(row2["HousingCount"]));
                ws.Cells[row, 4] = (int)(Utilities.GetValue(row2["ElementCost"]));
                ws.Cells[row, 5] = Utilities.GetValue(row2["HousingCost"]);
                ws.Cells[row, 6] = Utilities.GetValue(row2["MembLife"]);
                ws.Cells[row, 7] = Utilities.GetValue(row2["HousingLife"]);

                ws.Cells[row, 8] = "=B" + row + "*D" + row;
                ws.Cells[row, 9] = "=C" + row + "*E" + row;
                ws.Cells[row, 10] = "=H" + row + "/D7/24/D8/F" + row;
                if ((AppUI.Utility.Utilities.GetValue(row2["ElementID"])) == (float)900)
                    ws.Cells[row, 11] = 0;
                else ws.Cells[row, 11] = "=I" + row + "/D7/24/D8/G" + row;

                row++;
            }
            // Totals sit directly below the last entry. For three entries, that means rows 13–15
            // with totals at 16. The name lets later code find this row.
            ws.Cells[row, 5] = "=sum(E" + prevrow + ":E" + (row - 1) + ")";
            ws.Cells[row, 8] = "=sum(H" + prevrow + ":H" + (row - 1) + ")";
            ws.Cells[row, 9] = "=sum(I" + prevrow + ":I" + (row - 1) + ")";
            ws.Cells[row, 10] = "=sum(J" + prevrow + ":J" + (row - 1) + ")";
            ws.Cells[row, 11] = "=sum(k" + prevrow + ":K" + (row - 1) + ")";
            ((Range)ws.Cells[row, 1]).Name = "MembTotalRow";

            DataRow[] vesselRows = AppUI.Data.WinflowsData.CapexOthers.Select("item = 'Chem'");
            // The Chem block starts four rows below the totals. Its sum at prevrow+5 covers
            // exactly the five rows prevrow to prevrow+4.
            row = row + 4;

            prevrow = row;

            foreach (DataRow row3 in vesselRows)
            {
                ws.Cells[row, 1] = Convert.ToString(row3["Name"]);
                ws.Cells[row, 3] = Utilities.GetValue(row3["Misc"]);
                ws.Cells[row, 2] = Utilities.GetValue(row3["Cost"]);
                ws.Cells[row, 4] = "=B" + row + "*C" + row + "/D7";
                row++;
            }
            ws.Cells[prevrow + 5, 4] = "=Sum(D" + prevrow + ":D" + (prevrow + 4) + ")";

            row = prevrow;

            // Pump rows start on the same row as Chem rows but fill columns G–K, with K = I×J.
            vesselRows = AppUI.Data.WinflowsData.CapexOthers.Select("item = 'Pump'");

            foreach (DataRow row4 in vesselRows)
            {
                ws.Cells[row, 7] = Convert.ToString(row4["Name"]);
                ws.Cells[row, 9] = Utilities.GetValue(row4["Misc"]);
                ws.Cells[row, 10] = Utilities.GetValue(row4["Cost"]);
                ws.Cells[row, 11] = "=I" + row + "*J" + row;
                row++;
            }
            ws.Cells[prevrow + 5, 11] = "=Sum(K" + prevrow + ":K" + (prevrow + 4) + ")";

            // Each Stripper row fills column D from row r: Misc, Cost, EquipmentCost, Cost×Misc,
            // then the product/D7/24/D8/EquipmentCost when Misc > 0.
            row = prevrow + 8;

            vesselRows = AppUI.Data.WinflowsData.CapexOthers.Select("item = 'Stripper'");

            foreach (DataRow row5 in vesselRows)
            {
                ws.Cells[row, 4] = Convert.ToInt32(row5["Misc"]);
                row++;
                ws.Cells[row, 4] = Utilities.GetValue(row5["Cost"]);
                row++;
                ws.Cells[row, 4] = Utilities.GetValue(row5["EquipmentCost"]);
                row++;
                ws.Cells[row, 4] = "=D" + (row - 2) + "*D" + (row - 3);
                row++;

                if (Convert.ToInt32(row5["Misc"]) > 0)
                {
                    ws.Cells[row, 4] = "=D" + (row - 1) + "/D7/24/D8/D" + (row - 2);
                }
                else
                    ws.Cells[row, 4] = 0;
            }

            row = row + 4;

            // The totals row is re-read by name because the inserts moved it. prevrow now points
            // to it.
            Range membtotalrow = (Range)ws.get_Range("MembTotalRow", "MembTotalRow");

            prevrow = membtotalrow.Row;

            // With one Stripper row starting at r, row is r+8 here, so D(row-5) is the Cost×Misc
            // cell at r+3.
            ws.Cells[row, 5] = "=H" + prevrow + "+I" + prevrow + "+D" + (row - 5);
            row++;

            // Here row is r+9, and r = prevrow+8. So D and K of row-12 are the Chem and Pump sums,
            // and D(row-5) is the Stripper per-hour cell at r+4.
            ws.Cells[row, 5] = "=J" + prevrow + "+K" + prevrow + "+D" + (row - 12) + "+K" + (row - 12) + "+D" + (row - 5);
        }

        #endregion
    }
}
