/*
 * Fills the input-specification sections of a report worksheet that starts from a template whose
 * blocks are found through named ranges such as FlowSpec, arrData, ROData, ipsumArrHeader and
 * DoseSpec. Each method walks down the sheet with a row cursor. Values go into columns 4 and 5, or
 * 1 to 10 for the array table. Template rows that don't apply are deleted with an upward shift,
 * and rows are inserted where the data needs more lines than the template has. Because deletes and
 * inserts move every later block, the named ranges are re-read at the start of each method rather
 * than cached, and PrintArrayData leaves the class-level row field after its table for later
 * printers.
 */
using System;
using System.Data;
using System.Windows.Forms;

using AppUI.Data;
using AppUI.Utility;

using Excel = Excel9;

namespace AppUI
{
    /// <summary>
    /// Contains methods for exporting the results of the current design to an
    /// excel file and for opening the file once it is created.
    /// </summary>
    partial class ExcelReport
    {
        /// <summary>
        /// Prints the results for the flow specification in the excel workbook.
        /// </summary>
        /// <param name="workSheet">The workbook in which the results should
        /// be printed.</param>
		private void PrintFlowRateSpecifications(Excel.Worksheet workSheet)
		{
			// This local row hides the class-level row field, so nothing this method does moves
			// the cursor that PrintArrayData uses.
			int row = 0;
			Excel.Range r;
			// The cursor starts on the FlowSpec heading line of the template, and each following
			// template line holds one value.
			r = workSheet.get_Range("FlowSpec","FlowSpec");
			row = r.Row;
			string spec = "";
			string rec = "";
			
			// With no flow specification row, the method returns before touching the sheet, so the
			// template's flow block stays unfilled and undeleted.
			if (WinflowsData.FlowSpecification.Rows.Count == 0) return;

			DataRow dr = WinflowsData.FlowSpecification.Rows[0];
			// Flow Spec chooses both the label and, through dr[num], the column read for the flow:
			// 0 gives Product Flow from the first column, 1 Feed Flow from the second, and any
			// other value Concentrate Flow from column num.
			int num = Convert.ToInt32(dr["Flow Spec"]);
			string whichFlow = string.Empty;
			
			if(num == 0)
				whichFlow = "Product Flow:";
			else if (num == 1)
				whichFlow = "Feed Flow:";
			else
				whichFlow = "Concentrate Flow:";
			// Moves the cursor to the first value line under the heading. Recovery1 is formatted
			// with UnitHelper.NumberFormat, while the later values are written as they are stored.
			row++;
			//Use the specified flow rate (if there are multiple trains in parallel then this represents the flow rate for ONE pass array)
			spec = dr[num].ToString().Trim();
			rec = Convert.ToString(dr["Recovery1"],UnitHelper.NumberFormat);
			workSheet.Cells[row, 1] = whichFlow;
            // The flow is converted from internal units into the unit chosen in
            // UnitHelper.FlowUnit; column 5 shows the matching unit text held in flowUnit.
            workSheet.Cells[row, 4] = UnitHelper.ToExtFlow(Utilities.GetValue(spec), UnitHelper.FlowUnit);
			workSheet.Cells[row,5] = flowUnit ;	
			row ++;
			workSheet.Cells[row,4] = rec;
			workSheet.Cells[row,5] = "%";
			row++;
			// The template has one fixed line for each of Recovery2, Recovery3, Bypass, Recycle
			// and Recycle2 to Recycle5. A filled line advances row, and an unused line is deleted
			// with an upward shift so the next template line moves into the current row. For
			// example, with PassType 1 the Recovery2 line is deleted, Recovery3 rises into the
			// same row, and it is deleted too.
			if(PassType==2 || PassType ==3)
			{
				workSheet.Cells[row,4] = dr["Recovery2"];
				workSheet.Cells[row,5] = "%";
				row ++;
			}
			else
			{
				// Deleting without advancing row keeps the cursor pointing at the next template
				// line to be filled.
				r = (Excel.Range)(workSheet.Cells[row, 1] as Excel.Range).EntireRow;
				r.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
			}
			if(PassType == 3)
			{
				workSheet.Cells[row,4] = dr["Recovery3"];
				workSheet.Cells[row,5] = "%";
				row++;
			}
			else
			{
				r = (Excel.Range)(workSheet.Cells[row, 1] as Excel.Range).EntireRow;
				r.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
			}
			// The bypass line is written only when the flowsheet has a feed bypass;
			// isByPassPercent decides between a percentage and a converted flow.
			if(FlowsheetData.isFeedByPass)
			{
				if(Convert.ToBoolean(dr["isByPassPercent"]))
				{
					workSheet.Cells[row,4] = dr["Bypass"];
					workSheet.Cells[row,5] = "%";
				}
				else
				{
					//currently only need flow rate
					workSheet.Cells[row,4] = UnitHelper.ToExtFlow(Utilities.GetValue(dr["Bypass"]), UnitHelper.FlowUnit) ;
					workSheet.Cells[row,5] = flowUnit ;
				}
				row++;
			}
			else
			{
				r = (Excel.Range)(workSheet.Cells[row, 1] as Excel.Range).EntireRow;
				r.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
			}

			//Test greater than ZERO because there is a recycle option, this should be checked at runtime
			if(Utilities.GetValue(dr["Recycle"]) >0)
			{
				// The single isRecyclePercent flag sets the unit for every recycle value, so
				// Recycle and Recycle2 to Recycle5 are all percentages or all flows.
				if(Convert.ToBoolean(dr["isRecyclePercent"]))
				{
					workSheet.Cells[row,4] = dr["Recycle"];
					workSheet.Cells[row,5] = "%";
				}
				else
				{
					workSheet.Cells[row,4] = UnitHelper.ToExtFlow(Utilities.GetValue(dr["Recycle"]), UnitHelper.FlowUnit) ;
					workSheet.Cells[row,5] = flowUnit ;
				}
				row ++;
			}
			else
			{
				r = (Excel.Range)(workSheet.Cells[row, 1] as Excel.Range).EntireRow;
				r.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
			}
			// The Recycle2 and Recycle3 lines apply only to two-pass and three-pass layouts;
			// within them, each line is kept only if its value is above zero.
			if(FlowsheetData.isTwoPass || FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
			{
				if(Utilities.GetValue(dr["Recycle2"])> 0)
				{
					if(Convert.ToBoolean(dr["isRecyclePercent"]))
					{
						workSheet.Cells[row,4] = dr["Recycle2"];	
						workSheet.Cells[row,5] = "%";
					}
					else
					{
						workSheet.Cells[row,4] = UnitHelper.ToExtFlow(Utilities.GetValue(dr["Recycle2"]), UnitHelper.FlowUnit) ;
						workSheet.Cells[row,5] = flowUnit ;
					}
					row ++;
				}
				else
				{
					r = (Excel.Range)(workSheet.Cells[row, 1] as Excel.Range).EntireRow;
					r.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
				}
				if(Utilities.GetValue(dr["Recycle3"])>0)
				{
					if(Convert.ToBoolean(dr["isRecyclePercent"]))
					{
						workSheet.Cells[row,4] = dr["Recycle3"];	
						workSheet.Cells[row,5] = "%";
					}
					else
					{
						workSheet.Cells[row,4] = UnitHelper.ToExtFlow(Utilities.GetValue(dr["Recycle3"]), UnitHelper.FlowUnit);
						workSheet.Cells[row,5] = flowUnit;
					}
					row ++;
				}
				else
				{
					r = (Excel.Range)(workSheet.Cells[row, 1] as Excel.Range).EntireRow;
					r.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
				}
			}
			else
			{
				// Two deletes at the same row remove both the Recycle2 and Recycle3 template
				// lines.
				r = (Excel.Range)(workSheet.Cells[row, 1] as Excel.Range).EntireRow;
				r.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
				r = (Excel.Range)(workSheet.Cells[row, 1] as Excel.Range).EntireRow;
				r.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
			}
			// The Recycle4 and Recycle5 lines exist only for the three-pass layouts.
			if(FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
			{
				if(Utilities.GetValue(dr["Recycle4"])>0)
				{
					if(Convert.ToBoolean(dr["isRecyclePercent"]))
					{
						workSheet.Cells[row,4] = dr["Recycle4"];
						workSheet.Cells[row,5] = "%";
					}
					else
					{
						workSheet.Cells[row,4] = UnitHelper.ToExtFlow(Utilities.GetValue(dr["Recycle4"]), UnitHelper.FlowUnit);
						workSheet.Cells[row,5] = flowUnit;
					}
					row ++;
				}
				else
				{
					r = (Excel.Range)(workSheet.Cells[row, 1] as Excel.Range).EntireRow;
					r.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
				}
				if(Utilities.GetValue(dr["Recycle5"])> 0)
				{
					if(Convert.ToBoolean(dr["isRecyclePercent"]))
					{
						workSheet.Cells[row,4] = dr["Recycle5"];
						workSheet.Cells[row,5] = "%";
					}
					else
					{
						workSheet.Cells[row,4] = UnitHelper.ToExtFlow(Utilities.GetValue(dr["Recycle5"]), UnitHelper.FlowUnit);
						workSheet.Cells[row,5] = flowUnit;
					}
					row ++;
				}
				else
				{
					r = (Excel.Range)(workSheet.Cells[row, 1] as Excel.Range).EntireRow;
					r.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
				}
			}
			else
			{
				// As above, two deletes remove both the Recycle4 and Recycle5 lines when there is
				// no third pass.
				r = (Excel.Range)(workSheet.Cells[row, 1] as Excel.Range).EntireRow;
				r.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
				r = (Excel.Range)(workSheet.Cells[row, 1] as Excel.Range).EntireRow;
				r.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
			}
		}

        /// <summary>
        /// Prints the array data results in the excel workbook.
        /// </summary>
        /// <param name="workSheet">The workbook in which the results should
        /// be printed.</param>
		private void PrintArrayData(Excel.Worksheet workSheet)
		{
			int bank;
			int grp;
			
			// row is the class field here. It is reset from the arrData range on the next lines,
			// so the table always begins where that named row currently sits.
			row+=3;	//jump to start array data table
			Excel.Range r = workSheet.get_Range("arrData","arrData").EntireRow;		
			row = r.Row;

			//we have already inserted two entire rows on the page, so we can use the second for our new stage
			for(int pass = 0; pass < PassType; pass ++)
			{
				//if not the first stage we need to insert 5 new rows as well
				if(pass > 0)
				{
					// For the second and later passes, five rows are inserted below the blank line
					// left by the previous pass. Line row+1 gets the ROData title row and line
					// row+2 gets the copied array header. For example, with row = 40 the title
					// lands on 41, the header on 42, and data starts at 44 after row += 4.
					r = workSheet.get_Range(workSheet.Cells[row+1,1],workSheet.Cells[row+5,1]).EntireRow;
					r.Insert(Excel.XlInsertShiftDirection.xlShiftDown);
					r = workSheet.get_Range("ROData","ROData").EntireRow;
					r.Copy(workSheet.Cells[row+1,1]);
                    // Pass index 1 is titled as a second stage or a second pass depending on
                    // isTwoStage. Any later index is titled as the third pass.
                    if (pass == 1)
                        workSheet.Cells[row + 1, 1] = "Sencond " + (FlowsheetData.isTwoStage ? "Stage" : "Pass") + " Array Data";
                    else
                        workSheet.Cells[row + 1, 1] = "Third Pass Array Data";

                    r = workSheet.get_Range("ipsumArrHeader", "ipsumArrHeader");
					r.Copy(workSheet.Cells[row+2,1]);

					row += 4;	//jump to start array data table
					bank = 0;			
				} 
				else 
				{
					// The first pass uses the template's own title and header, found relative to
					// the first data line: the pressure-change heading sits two lines above it and
					// the title three lines above it.
					workSheet.Cells[row - 2,6] = "Pre-stage Pressure Change, " + pressUnit;
                    if (FlowsheetData.isTwoStage)
                        workSheet.Cells[row - 3, 1] = "First Stage Array Data";
                }
				// The bank count for this pass comes from its entry in RODataHelper.roData, which
				// is indexed by pass and so must hold at least PassType entries.
				int bankInPass = RODataHelper.GetRONumBanks(RODataHelper.roData[pass]);
                // Outside DAPC mode, the last two header columns are relabelled as A-Factor and
                // B-Factor, and the cell above them is cleared.
                if (!Globals.isDAPC)
                {
                    workSheet.Cells[row - 2, 9] = string.Empty;
                    workSheet.Cells[row - 1, 9] = "A-Factor";
                    workSheet.Cells[row - 1, 10] = "B-Factor";
                }
                
                workSheet.Cells[row - 1, 8] = pressUnit;

                // Each bank fills one line, with columns 1 to 10 holding bank number, vessels,
                // elements, model, element age, boost, interstage loss, back pressure and the A
                // and B values.
                for (grp = 0; grp < bankInPass; grp++)
				{
					bank = grp + 1;
					workSheet.Cells[row,1] = bank.ToString();
					workSheet.Cells[row,2] = RODataHelper.GetROStageVessels(RODataHelper.roData[pass],grp);
					workSheet.Cells[row,3] = RODataHelper.GetROStageElements(RODataHelper.roData[pass],grp);
					// The element ID is turned into an index into ArrayCalculation.elementInfo by
					// MasterData.FindElement, and the model text is read from that entry.
					workSheet.Cells[row,4] = ArrayCalculation.elementInfo[MasterData.FindElement(RODataHelper.GetROStageElementID(RODataHelper.roData[pass],grp))].model; 
					workSheet.Cells[row,5] = RODataHelper.GetROStageElementAge(RODataHelper.roData[pass],grp);

					// The three pressures are converted from internal units into the unit in
					// UnitHelper.PresUnit, to match the pressUnit header written above.
					workSheet.Cells[row, 6] = UnitHelper.ToExtPres(RODataHelper.GetROStageIBBoost(RODataHelper.roData[pass], grp), UnitHelper.PresUnit);
					workSheet.Cells[row, 7] = UnitHelper.ToExtPres(RODataHelper.roData[pass].stage[grp].interStageDP, UnitHelper.PresUnit);
					workSheet.Cells[row, 8] = UnitHelper.ToExtPres(RODataHelper.GetROStageBackPress(RODataHelper.roData[pass], grp), UnitHelper.PresUnit);

					workSheet.Cells[row,9] = RODataHelper.GetROStageAValue(RODataHelper.roData[pass],grp);
					workSheet.Cells[row,10] = RODataHelper.GetROStageBValue(RODataHelper.roData[pass],grp);
					// After each bank a fresh row is inserted, so one blank line always follows
					// the last bank. The next pass builds its block from that line.
					row ++;
					r = (Excel.Range)(workSheet.Cells[row, 1] as Excel.Range).EntireRow;
					r.Insert(Excel.XlInsertShiftDirection.xlShiftDown);
				}						
			}
			
			//Delete the rows up to dosing spec
			r = workSheet.get_Range(workSheet.Cells[row + 1, 1], workSheet.Cells[workSheet.get_Range("DoseSpec", "DoseSpec").Row - 1, 1]).EntireRow;
			// Removes the template rows left between the table's trailing blank line and the line
			// above DoseSpec, which pulls the dosing block up under the array data.
			r.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
			// Leaves the class cursor one line past the table's trailing blank line for later
			// printers.
			row ++;
		}

        /// <summary>
        /// Prints the pump specifications in the excel workbook.
        /// </summary>
        /// <param name="workSheet">The workbook in which the results should
        /// be printed.</param>
		private void PrintPumpSpecifications(Excel.Worksheet workSheet)
		{
		}

        /// <summary>
        /// Prints the dosing specifications in the excel workbook.
        /// </summary>
        /// <param name="workSheet">The workbook in which the results should
        /// be printed.</param>
		private void PrintDosingSpec(Excel.Worksheet workSheet)
		{
			// The DoseSpec heading is located again here because the earlier inserts and deletes
			// have moved it.
			Excel.Range r = workSheet.get_Range("DoseSpec","DoseSpec");
			// When no dosing point of any kind is enabled, the heading row is deleted and nothing
			// else is written.
			if(!FlowsheetData.isFeedPreDose && !FlowsheetData.isFeedAfterDose && !FlowsheetData.isPreProductDose
				&& !FlowsheetData.isProductDose && !FlowsheetData.isProduct1Dose && !FlowsheetData.isInterDose)
			{
				r = workSheet.get_Range("DoseSpec","DoseSpec");
				r.EntireRow.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
				return;
			}
			DataRow dr = null;
			int row = 0;
			string chem = string.Empty;
			string whichDosing = string.Empty;
			string chemType = string.Empty;
			string targetDosePt = string.Empty;
			
			// Each dosing line goes below the heading; the Dosing table rows are found by primary
			// key, one key per dosing point.
			row = r.Row;
			if(FlowsheetData.isFeedPreDose)
			{
				// Key 1 is read for the feed pre-dose. A missing row or a ChemicalID of 0 writes
				// nothing and leaves row unchanged.
				dr = WinflowsData.Dosing.Rows.Find(1);
				if(dr != null)
				{
					if(Convert.ToInt32(dr["ChemicalID"]) != 0)
					{
						// The cursor moves onto the next line and a fresh row is inserted beneath
						// it, so each entry pushes the later template content down by one.
						row ++;
						r = (Excel.Range)(workSheet.Cells[row+1, 1] as Excel.Range).EntireRow;
						r.Insert(Excel.XlInsertShiftDirection.xlShiftDown);
						// Type is read from the chemical's master row; a ChemicalID absent from
						// MasterData.Chemicals makes Find return null and the indexer throws.
						chem = MasterData.Chemicals.Rows.Find(dr["chemicalID"])["Type"].ToString();
						// ChemicalID 10 always takes the softening wording with total hardness,
						// whatever DosingOption holds.
						if(Convert.ToInt32(dr["ChemicalID"]) == 10)
						{
							whichDosing = "Softening";
							chemType = "TH";
							targetDosePt = Convert.ToString(dr["totalHardness"], UnitHelper.NumberFormat);
						}
						else
						{
							whichDosing = "Dosing";
							// DosingOption 1, 3 and 4 select pH, alkalinity and LSI targets; any
							// other value falls back to softening with total hardness.
							if(Convert.ToInt32(dr["DosingOption"]) == 1)
							{
								chemType = "pH";
								targetDosePt = Convert.ToString(dr["targetpH"]);
							}
							else if(Convert.ToInt32(dr["DosingOption"]) == 3)
							{
								chemType = "Alkalinity";
								targetDosePt = Convert.ToString(dr["targetAlkalinity"]);
							}								
							else if(Convert.ToInt32(dr["DosingOption"]) == 4)
							{
								chemType = "LSI";
								targetDosePt = Convert.ToString(dr["targetLSI"]);
							}		
							else
							{
								whichDosing = "Softening";
								chemType = "TH";
								targetDosePt = Convert.ToString(dr["totalHardness"]);
							}

						}
						// For example, DosingOption 1 with targetpH 6.5 writes "Feed Dosing to" in
						// column 1 and "6.5 pH using " followed by the chemical type in column 4.
						workSheet.Cells[row,1] = "Feed " + whichDosing + " to";
						workSheet.Cells[row,4] = targetDosePt + " " + chemType +
							" using " + chem;
					}
				}
			}

			if(FlowsheetData.isFeedAfterDose)
			{
				// Key 2 holds the feed after-dose, labelled AfterFeed.
				dr	= WinflowsData.Dosing.Rows.Find(2);
				if(dr != null)
				{
					if(Convert.ToInt32(dr["ChemicalID"]) != 0)
					{
						row ++;
						r = (Excel.Range)(workSheet.Cells[row+1, 1] as Excel.Range).EntireRow;
						r.Insert(Excel.XlInsertShiftDirection.xlShiftDown);
						chem = MasterData.Chemicals.Rows.Find(dr["chemicalID"])["Type"].ToString();
						if(Convert.ToInt32(dr["ChemicalID"]) == 10)
						{
							whichDosing = "Softening";
							chemType = "TH";
							targetDosePt = Convert.ToString(dr["totalHardness"]);
						}
						else
						{
							whichDosing = "Dosing";
							if(Convert.ToInt32(dr["DosingOption"]) == 1)
							{
								chemType = "pH";
								targetDosePt = Convert.ToString(dr["targetpH"]);
							}
							else if(Convert.ToInt32(dr["DosingOption"]) == 3)
							{
								chemType = "Alkalinity";
								targetDosePt = Convert.ToString(dr["targetAlkalinity"]);
							}
							else if(Convert.ToInt32(dr["DosingOption"]) == 4)
							{
								chemType = "LSI";
								targetDosePt = Convert.ToString(dr["targetLSI"]);
							}		
							else
							{
								whichDosing = "Softening";
								chemType = "TH";
								targetDosePt = Convert.ToString(dr["totalHardness"]);
							}
						}
						workSheet.Cells[row,1] = "AfterFeed " + whichDosing + " to";
						workSheet.Cells[row,4] = targetDosePt + " " + chemType +
							" using " + chem;
					}
				}
			}

			// An interstage or interpass dose is reported only for layouts with a second stage or
			// pass.
			if(FlowsheetData.isTwoPass || FlowsheetData.isTwoStage || FlowsheetData.isThreePassInter || FlowsheetData.isThreePass)
			{
				if(FlowsheetData.isInterDose)
				{
					dr	= WinflowsData.Dosing.Rows.Find(3);
					if(dr != null)
					{
						if(Convert.ToInt32(dr["ChemicalID"]) != 0)
						{
							row ++;
							r = (Excel.Range)(workSheet.Cells[row+1, 1] as Excel.Range).EntireRow;
							r.Insert(Excel.XlInsertShiftDirection.xlShiftDown);
							chem = MasterData.Chemicals.Rows.Find(dr["chemicalID"])["Type"].ToString();
							// The label reads Interstage for a two-stage layout and Interpass for
							// every pass-based layout.
							string whichInter = FlowsheetData.isTwoStage ? "Interstage" : "Interpass";
							if(Convert.ToInt32(dr["ChemicalID"]) == 10)
							{
								whichDosing = "Softening";
								chemType = "TH";
								targetDosePt = Convert.ToString(dr["totalHardness"]);
							}
							else
							{
								whichDosing = "Dosing";
								if(Convert.ToInt32(dr["DosingOption"]) == 1)
								{
									chemType = "pH";
									targetDosePt = Convert.ToString(dr["targetpH"]);
								}
								else if(Convert.ToInt32(dr["DosingOption"]) == 3)
								{
									chemType = "Alkalinity";
									targetDosePt = Convert.ToString(dr["targetAlkalinity"]);
								}
								else if(Convert.ToInt32(dr["DosingOption"]) == 4)
								{
									chemType = "LSI";
									targetDosePt = Convert.ToString(dr["targetLSI"]);
								}		
								else
								{
									whichDosing = "Softening";
									chemType = "TH";
									targetDosePt = Convert.ToString(dr["totalHardness"]);
								}
							}
							workSheet.Cells[row,1] = whichInter + " " + whichDosing + " to";
							workSheet.Cells[row,4] = targetDosePt + " " + chemType +
								" using " + chem;
						}
					}
				}
			}
			
			// The pre-product dose applies only to the three-pass layouts and is read from key 4.
			if(FlowsheetData.isThreePassInter || FlowsheetData.isThreePass)
			{
				if(FlowsheetData.isPreProductDose)
				{
					dr	= WinflowsData.Dosing.Rows.Find(4);
					if(dr != null)
					{
						if(Convert.ToInt32(dr["ChemicalID"]) != 0)
						{
							row ++;
							r = (Excel.Range)(workSheet.Cells[row+1, 1] as Excel.Range).EntireRow;
							r.Insert(Excel.XlInsertShiftDirection.xlShiftDown);
							chem = MasterData.Chemicals.Rows.Find(dr["chemicalID"])["Type"].ToString();
							if(Convert.ToInt32(dr["ChemicalID"]) == 10)
							{
								whichDosing = "Softening";
								chemType = "TH";
								targetDosePt = Convert.ToString(dr["totalHardness"]);
							}
							else
							{
								whichDosing = "Dosing";
								if(Convert.ToInt32(dr["DosingOption"]) == 1)
								{
									chemType = "pH";
									targetDosePt = Convert.ToString(dr["targetpH"]);
								}
								else if(Convert.ToInt32(dr["DosingOption"]) == 3)
								{
									chemType = "Alkalinity";
									targetDosePt = Convert.ToString(dr["targetAlkalinity"]);
								}								
								else if(Convert.ToInt32(dr["DosingOption"]) == 4)
								{
									chemType = "LSI";
									targetDosePt = Convert.ToString(dr["targetLSI"]);
								}		
								else
								{
									whichDosing = "Softening";
									chemType = "TH";
									targetDosePt = Convert.ToString(dr["totalHardness"]);
								}
							}
							workSheet.Cells[row,1] = "PreProduct " + whichDosing + " to";
							workSheet.Cells[row,4] = targetDosePt + " " + chemType +
								" using " + chem;
						}
					}
				}
			}

			// Product dose 1 uses key 6 and is printed before product dose 2 from key 5, so sheet
			// order doesn't follow key order.
			if(FlowsheetData.isProduct1Dose)
			{
				dr	= WinflowsData.Dosing.Rows.Find(6);
				if(dr != null)
				{
					if(Convert.ToInt32(dr["ChemicalID"]) != 0)
					{
						row ++;
						r = (Excel.Range)(workSheet.Cells[row+1, 1] as Excel.Range).EntireRow;
						r.Insert(Excel.XlInsertShiftDirection.xlShiftDown);
						chem = MasterData.Chemicals.Rows.Find(dr["chemicalID"])["Type"].ToString();
						if(Convert.ToInt32(dr["ChemicalID"]) == 10)
						{
							// The 1 suffix tells this product dose apart from the one below; both
							// get the same Product prefix.
							whichDosing = "Softening 1";
							chemType = "TH";
							targetDosePt = Convert.ToString(dr["totalHardness"]);
						}
						else
						{
							whichDosing = "Dosing 1";
							if(Convert.ToInt32(dr["DosingOption"]) == 1)
							{
								chemType = "pH";
								targetDosePt = Convert.ToString(dr["targetpH"]);
							}
							else if(Convert.ToInt32(dr["DosingOption"]) == 3)
							{
								chemType = "Alkalinity";
								targetDosePt = Convert.ToString(dr["targetAlkalinity"]);
							}								
							else if(Convert.ToInt32(dr["DosingOption"]) == 4)
							{
								chemType = "LSI";
								targetDosePt = Convert.ToString(dr["targetLSI"]);
							}		
							else
							{
								whichDosing = "Softening 1";
								chemType = "TH";
								targetDosePt = Convert.ToString(dr["totalHardness"]);
							}
						}
						workSheet.Cells[row,1] = "Product " + whichDosing + " to";
						workSheet.Cells[row,4] = targetDosePt + " " + chemType +
							" using " + chem;
					}
				}
			}
			// Key 5 holds the second product dose, which is written last in the dosing block.
			if(FlowsheetData.isProductDose)
			{
				dr	= WinflowsData.Dosing.Rows.Find(5);
				if(dr != null)
				{
					if(Convert.ToInt32(dr["ChemicalID"]) != 0)
					{
						row ++;
						r = (Excel.Range)(workSheet.Cells[row+1, 1] as Excel.Range).EntireRow;
						r.Insert(Excel.XlInsertShiftDirection.xlShiftDown);
						chem = MasterData.Chemicals.Rows.Find(dr["chemicalID"])["Type"].ToString();
						if(Convert.ToInt32(dr["ChemicalID"]) == 10)
						{
							// The 2 suffix pairs with the 1 used above, giving Product Softening 2
							// or Product Dosing 2.
							whichDosing = "Softening 2";
							chemType = "TH";
							targetDosePt = Convert.ToString(dr["totalHardness"]);
						}
						else
						{
							whichDosing = "Dosing 2";
							if(Convert.ToInt32(dr["DosingOption"]) == 1)
							{
								chemType = "pH";
								targetDosePt = Convert.ToString(dr["targetpH"]);
							}
							else if(Convert.ToInt32(dr["DosingOption"]) == 3)
							{
								chemType = "Alkalinity";
								targetDosePt = Convert.ToString(dr["targetAlkalinity"]);
							}								
							else if(Convert.ToInt32(dr["DosingOption"]) == 4)
							{
								chemType = "LSI";
								targetDosePt = Convert.ToString(dr["targetLSI"]);
							}		
							else
							{
								whichDosing = "Softening 2";
								chemType = "TH";
								targetDosePt = Convert.ToString(dr["totalHardness"]);
							}
						}
						// This is the last dosing line; any remaining template content sits below
						// the blank row inserted just before it.
						workSheet.Cells[row,1] = "Product " + whichDosing + " to";
						workSheet.Cells[row,4] = targetDosePt + " " + chemType +
							" using " + chem;
					}
				}
			}
		}
    }
}
