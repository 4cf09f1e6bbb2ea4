/*
 * Builds the stream pages of an Excel report through Excel9 worksheet calls. FindStreams turns
 * flowsheet flags and the dose, EDI and split-flow tables into an ordered array of stream numbers.
 * PrintStreams writes each chosen stream into four-column template blocks, then adds permeate ion
 * tables for each RO pass and bank. MixStreams blends the streams in Globals.streams into stream
 * 55, which FindStreams lists when more than one stream is mixed. That column therefore shows
 * whatever stream 55 held when PrintStreams ran. All inputs come from shared static data in
 * FlowsheetData, WinflowsData, RODataHelper and Globals.
 */
using System;
using System.Collections;
using Excel9;
using AppUI.Data;
using AppUI.Utility;
using System.Data;

namespace AppUI
{
    /// <summary>
    /// Summary description for ExcelReport.
    /// </summary>
    internal partial class ExcelReport
    {
        /// <summary>
        /// prints streams
        /// </summary>
		private void PrintStreams(Worksheet ws)
		{
			// Slot order is print order. Slot 0 is always printed even though it holds 0, and any
			// other slot is printed only when it is non-zero.
			int[] streams = FindStreams();
			Range r = null;
            int cell = 0;
            int outStms = 0;
			// Counts the streams that will be printed, using the same rule as the print loop
			// below, so the number of template blocks matches the number of columns used.
			for (int i = 0;i<streams.Length;i++)
			{
				if (i==0)
				{outStms++;
				}else{if (streams[i]>0)
						{outStms++;}					
				}
			}
			// The template holds up to six blocks of four stream columns each, with rows named
			// siP1 to siP6. Blocks that won't be needed are deleted so no empty tables are left.
			// For example, 6 streams need two blocks, so rows siP3 to siP6 are removed. Above 20
			// streams nothing is deleted.
			if (outStms <= 4)
			{r = ws.get_Range("siP2","siP6").EntireRow;
			r.Delete(XlDeleteShiftDirection.xlShiftUp);
			}
			else if (outStms <=8)
			{r = ws.get_Range("siP3","siP6").EntireRow;
			r.Delete(XlDeleteShiftDirection.xlShiftUp);
			}
			else if (outStms <=12)
			{r = ws.get_Range("siP4","siP6").EntireRow;
			r.Delete(XlDeleteShiftDirection.xlShiftUp);
			}
			else if (outStms <=16)
			{	r = ws.get_Range("siP5","siP6").EntireRow; 
				r.Delete(XlDeleteShiftDirection.xlShiftUp);
			}
			else if (outStms <=20)
			{
				r = ws.get_Range("siP6","siP6").EntireRow; 
				r.Delete(XlDeleteShiftDirection.xlShiftUp);
			}
			// Indexed by stream number, not by slot, so the array order must match the stream
			// numbering used by WinflowsData.streams. Several entries depend on isTwoStage, and an
			// empty entry gives a blank heading.
			string[] streamNames = {
									   "Total Feed",
									   "Feed Bypass",
									   "Net Feed",
									   "Predosed Feed",
									   "Stripped Feed",
									   "Treated Feed",
									   "1st Pass Feed",
									   "1st Pass Recycle",
									   "1st Pass Conc",
									   "DownStream Perm 1st Pass",
									   "1st Pass Concentrate",
									   "Stripped Interpass",
									   "Interpass EDI",										   
									   "Dosed InterPass",
									   (FlowsheetData.isTwoStage?"1st Stage Permeate":"2nd Pass Feed"),
									   (FlowsheetData.isTwoStage?"1st Stage Concentrate":"2nd Pass Concentrate"),
									   (FlowsheetData.isTwoStage?"2nd Stage Raw Feed":""),
									   (FlowsheetData.isTwoStage?"Stripped 2nd Stage Feed":""),
									   (FlowsheetData.isTwoStage?"Dosed 2nd Stage Feed":""),
									   (FlowsheetData.isTwoStage?"2nd Stage Permeate":""),
									   "Downstream Perm 2nd Pass",							
									   "2nd Pass Stripped Permeate",
									   "",
									   "2nd Pass Dosed Permeate",
									   "3rd Pass Feed",
									   "3rd Pass Concentrate",
									   "",
									   "",
									   "",
									   "",
									   "Final Downstream Perm",
									   "Stripped Final Perm",
									   "Dosed Final Permeate",
									   "Product",
									   "Concentrate",
									   "",
									   "",
									   "",
									   "1st Pass Conc. After ERI",
									   "",
									   "",
									   "",
									   "",
									   "",
									   "DeIonised Total Perm",
									   "",
									   "Upstream Perm 1st Pass",
									   "Upstream Perm 2nd Pass",
									   "",
									   "Dosed Upstream 1st Pass",
									   "EDI Product 1st Pass",
									   "",
									   "Dosed Upstream 2nd Pass",
									   "EDI Product 2nd Pass",
									   "Recycled Permeate",
									   "Mixed Product",
									   "Mixed Product Dosed 1",
									   "Mixed Product Dosed 2",
									   "Product Dosed 1",
									   "Product Dosed 2"
								   };
		
			// stmcount counts printed streams and picks the template block. stmnamePos is the
			// worksheet column, starting at 3 (column C) in each block.
			int stmcount = 0;
            int stmnamePos = 3;

			r = ws.get_Range("one","one");
			cell = r.Row;
			int stm = r.Column;

			for (int i=0;i<streams.Length;i++)
			{
				if (streams[i]==0 && i>0)
				{continue;}
                // Streams 4k to 4k+3 go into block k. For example, the sixth printed stream
                // (stmcount 5) takes its start row from "six" and sits in column 4, because
                // stmnamePos was reset to 3 at stmcount 4. Past 24 streams the row stays at the
                // last block's.
                if (stmcount < 4) //position stream names  according to the template
                {
                    cell = ws.get_Range("one", "one").Row; //template position 01
                }
				if (stmcount>3 && stmcount<8)
				{
                    cell = ws.get_Range("six", "six").Row; //template position 06
					if (stmcount ==4) {stmnamePos = 3;}
				}
				else if (stmcount>7 && stmcount<12)
				{
                    cell = ws.get_Range("eleven", "eleven").Row;//template position 11
					if (stmcount ==8) {stmnamePos = 3;}
				}
				else if (stmcount>11 && stmcount<16)
				{
                    cell = ws.get_Range("sixteen", "sixteen").Row;//template position 16
					if (stmcount ==12) {stmnamePos = 3;}
				}
				else if (stmcount>15 && stmcount<20)
				{
					cell = ws.get_Range("twenty1","twenty1").Row; //template position 21
					if (stmcount ==16) {stmnamePos = 3;}
				}
				else if (stmcount>19 && stmcount<24)
				{
					cell = ws.get_Range("twenty6","twenty6").Row; //template position 26
					if (stmcount ==20) {stmnamePos = 3;}
				}
                // The heading goes two rows above the block's start row.
                ws.Cells[cell - 2, stmnamePos] = streamNames[streams[i]];

				// Each composition row fills one worksheet row, so the template rows must line up
				// with this table's row order.
				DataTable dtComp = StreamsHelper.GetStreamCompositionForOutput(streams[i]);
				foreach (DataRow rdata in dtComp.Rows)
				{
					// Total rows still advance the row so the spacing matches the template, but
					// nothing is written for them.
					if (rdata["Ion"].ToString().Contains("Total"))
					{ cell++; continue; }
                    ws.Cells[cell, stmnamePos] = rdata["mg/l"];
					cell++;

				}
                // TDS goes into the row of the last composition entry (cell - 1), replacing
                // whatever was written there.
                ws.Cells[cell - 1, stmnamePos] = StreamsHelper.GetStreamTDS(streams[i]);

				cell++;

                // Unit labels go in the column left of the data only for the first column of each
                // block, that is column B. They label the next four rows: flow, temperature,
                // pressure, and the sat[10] row, which also gets the pressure unit.
                if (stmnamePos == 3)
                {
                    ws.Cells[cell, stmnamePos - 1] = flowUnit;
                    ws.Cells[cell + 1, stmnamePos - 1] = tempUnit;
                    ws.Cells[cell + 2, stmnamePos - 1] = pressUnit;
                    ws.Cells[cell + 3, stmnamePos - 1] = pressUnit;
                }
				// Flow, temperature and pressure are converted from internal values to the units
				// chosen in UnitHelper before writing.
				ws.Cells[cell,stmnamePos] = UnitHelper.ToExtFlow(WinflowsData.streams[streams[i]].Flow,UnitHelper.FlowUnit);
				cell++;



				ws.Cells[cell,stmnamePos] = UnitHelper.ToExtTemp(WinflowsData.streams[streams[i]].Temperature,UnitHelper.TempUnit);
				cell++;


				ws.Cells[cell,stmnamePos] = UnitHelper.ToExtPres(WinflowsData.streams[streams[i]].Pressure,UnitHelper.PresUnit);
				cell++;


				// Positions 0 to 4, 6 to 8, 10 and 11 of this list are written below, in a fixed
				// order that must match the template rows.
				ArrayList sat = StreamsHelper.CalculateStreamSaturation(streams[i]);
				// If the list has fewer than 11 entries, the ArrayList indexer throws and the
				// empty catch leaves the template cell as it was. The row still advances.
				try{ws.Cells[cell,stmnamePos] = sat[10];}
				catch{}
				cell++;

				ws.Cells[cell,stmnamePos] = WinflowsData.streams[streams[i]].PH;
				cell++;
			
				try{ws.Cells[cell,stmnamePos] = sat[11];}
				catch{}
				// Advances three rows, leaving two template rows between the sat[11] row and the
				// percentage rows.
				cell += 3;
			
				// These six values are fractions shown as percentages. For example, 0.35 is
				// written as 35.
				ws.Cells[cell,stmnamePos] = Utilities.GetValue(sat[0])*100;
				cell++;

				ws.Cells[cell,stmnamePos] = Utilities.GetValue(sat[1])*100;
				cell++;

				ws.Cells[cell,stmnamePos] = Utilities.GetValue(sat[4])*100;
				cell++;

				ws.Cells[cell,stmnamePos] = Utilities.GetValue(sat[2])*100;
				cell++;

				ws.Cells[cell,stmnamePos] = Utilities.GetValue(sat[3])*100;
				cell++;

				ws.Cells[cell,stmnamePos] = Utilities.GetValue(sat[8])*100;
                cell++;

				// Written as returned, without scaling.
				ws.Cells[cell,stmnamePos] = sat[6];
				cell++;

				ws.Cells[cell,stmnamePos] = sat[7];
				cell++;

				try
				{
                    // Clears columns A and B of the row after the block. If the worksheet call
                    // fails, "0.00" is written in the stream's column instead.
                    ws.Cells[cell, 1] = "";
                    ws.Cells[cell, 2] = "";
				}
				catch
				{
					ws.Cells[cell,stmnamePos] = "0.00";
				}


				cell++;
				
				// Moves to the next column and counts the printed stream.
				stmnamePos++;stmcount++;
			}

			//ro data
			{
				// Adds permeate ion tables below the stream blocks, one table per RO pass with one
				// column per bank.
				int i, j;
				int totalStages = 1;
                if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage)
				{
					totalStages = 2;
				}

                // Checked after the two-pass test, so the three-pass flags decide the count when
                // both are set.
                if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
				{
					totalStages = 3;
				}
				{
					{
						// Any exception in this section ends it silently, and the rows written so
						// far stay on the sheet.
						try
						{
						
							// Holds the ion names in row order, with Total rows left out. More
							// than 34 names makes the array index throw, and the catch above ends
							// the section.
							string[] ionArray = new string[34];
							DataTable dtIions = new DataTable();
                            dtIions = WinflowsData.WAComposition;
							int ionC = 0;
							foreach (DataRow rdata in dtIions.Rows)
							{
								if (rdata["ion"].ToString().Contains("Total"))
								{ continue; }
								string name = String.Empty;
								name = rdata["Ion"].ToString();
								// Keeps the text before the first "(". A name without "(" gives
								// IndexOf -1, and Substring then throws
								// ArgumentOutOfRangeException.
								name = name.Substring(0, name.IndexOf("("));
								ionArray[ionC] = name;
								ionC++;
							}
							for (i = 1; i <= totalStages; i++)
							{
								// Bank count for pass i. It sets how many columns this pass's
								// table gets.
								int bankCount = Convert.ToInt32(DataHelper.GetArrayData(i, "numBanks"));
								// Leaves a gap of ten rows below the last written row before the
								// pass header.
								cell += 11;
								ws.Cells[cell, 4] = "Example Report";
								r = ws.get_Range(ws.Cells[cell, 1], ws.Cells[cell, 6]);
								r.MergeCells = true;
								r.Interior.ColorIndex = 37;
								r.HorizontalAlignment = 3;
								r.VerticalAlignment = 4;
								r.Font.Bold = true;
								cell += 2;
                                ws.Cells[cell, 4] = "Stage Permeate Data RO " + i;
								r = ws.get_Range(ws.Cells[cell, 4], ws.Cells[cell, 5]);
								r.MergeCells = true;
								r.HorizontalAlignment = 3;
								r.VerticalAlignment = 3;
								r.Font.Bold = true;
								cell += 2;
								r = ws.get_Range(ws.Cells[cell, 1], ws.Cells[cell, 6]);
								r.Cells.RowHeight = 26;
								r.Interior.ColorIndex = 37;
								r.HorizontalAlignment = 3;
								r.VerticalAlignment = 3;
								r = ws.get_Range(ws.Cells[cell, 1], ws.Cells[cell, 1]);
								ws.Cells[cell, 1] = "Permeate, mg/l";
								r.HorizontalAlignment = 3;
								r.VerticalAlignment = 4;
								r.Font.Bold = true;

                                int tempCell = 0;
                                int tempStmcell = 0;
                                tempStmcell = 2;
								// Each bank gets its own column, starting at column B.
								for ( j = 1; j <= bankCount; j++)// passes * banks
								{
									double[] strmArr = new double[34];
                                    tempCell = 0;
                                    tempCell = cell;
									ws.Cells[tempCell, tempStmcell] = "RO " + i + " Stage "+j;
                                    r = ws.get_Range(ws.Cells[tempCell, tempStmcell], ws.Cells[tempCell, tempStmcell]);
									r.HorizontalAlignment = 4;
									r.VerticalAlignment = 4;
									r.Font.Bold = true;
									tempCell += 1;
                                    // Copies the 34 permeate ion values of pass i, bank j into a
                                    // fresh array before building the composition table.
                                    Array.Copy(RODataHelper.roData[i-1].stage[j-1].permIons, strmArr, 34);
									DataTable dt = new DataTable();
									dt = StreamsHelper.GetStreamCompositionForOutput(strmArr);
									int rp = 0;
									foreach (DataRow rdata in dt.Rows)
									{
										if (rdata["Ion"].ToString().Contains("Total"))
										{ tempCell++; continue; }
										// rp advances only on non-Total rows, the same filter used
										// to build ionArray, so names line up only if both tables
										// list the ions in the same order. Column A is rewritten
										// with the same names for each bank.
										ws.Cells[tempCell, 1] = ionArray[rp];
                                        ws.Cells[tempCell, tempStmcell] = rdata["mg/l"];
										tempCell++;rp++;
									}
                                    tempStmcell++;
								}
                                // The next pass starts below the row reached by the last bank.
                                cell = tempCell;
							}
						}
						catch (Exception)
						{	}
					}
				}
			
			}
		}

        /// <summary>
        /// checks mixing of streams
        /// </summary>
		private void MixStreams()
		{
			// With fewer than two streams there is nothing to mix, and stream 55 is left
			// unchanged.
			if (Globals.streams.Count <2) {return;}
			double [] stream = null;
			float flow = 0;
			float mph = 0;
			float li = 0;
			float lch = 0;
			float hden = 0;
			float lden = 0;
			float hth = 0;
			// Sums of the first 19 species from GetTotalSpecies, each weighted by the stream's
			// hflow.
			double [] mixIons = new double[19];
			foreach(object x in Globals.streams)
			{
				float hflow = 0;
				float lflow = 0;
				double alk = 0;
				stream = StreamsHelper.GetStreamComposition(Convert.ToInt32(x));
				// lch is the solute weight percent and lden the density at Globals.Temperature.
				// Both are used to weight the stream.
				lch = (float)Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(stream));
				lden = (float)Chemistry.DensityFromMolal(lch,Globals.Temperature);
				double [] myIons = StreamsHelper.GetTotalSpecies(stream);
				
				// hflow is flow × density × (1 − lch/100). For example, flow 10, density 1.02 and
				// 2 % solute give 10 × 1.02 × 0.98 = 9.996.
				hflow = StreamsHelper.GetStreamFlow(Convert.ToInt32(x)) * lden * ( (float)1.0 - ((float)0.01 * lch));
				// Ionic strength and SDI are each averaged with hflow as the weight.
				hth += StreamsHelper.CalculateStreamIS(Convert.ToInt32(x)) * hflow;
				hden += StreamsHelper.GetStreamSDI(Convert.ToInt32(x)) * hflow;
				// The value returned by GetStreamAlkalinity is the pH weight. Each stream's pH
				// counts by lflow × hflow, so streams with little alkalinity barely move the mixed
				// pH.
				lflow = (float)StreamsHelper.GetStreamAlkalinity(Convert.ToInt32(x),out alk);
				mph += StreamsHelper.GetStreampH(Convert.ToInt32(x))*lflow*hflow;
				li += lflow*hflow;
				flow += hflow;
				for (int i = 0; i < 19; i++)
				{
					mixIons[i] += myIons[i]*hflow;
					
				}
			}
			// Divides each weighted sum by the total weight. The division is in floating point, so
			// a zero total gives NaN or infinity rather than an exception.
			for (int i = 0; i < 19; i++)
			{
				mixIons[i] = (mixIons[i] / flow);
			}
			mph = (mph / li);
			hden = (hden / flow);
			hth = (hth / flow);
			// Turns the averaged pH into a hydrogen ion concentration. For example, pH 7.5 gives
			// about 3.16e-8.
			double hplus = Math.Pow(10, -mph);
            // ChargeBalance returns the balanced ion array and replaces mph through its out
            // parameter.
            double[] argIons = StreamsHelper.ChargeBalance(mixIons, hplus, hth, out mph);
			// Copies 34 entries, so the balanced array must hold at least 34 values.
			for (int i=0; i<34;i++)
			{
				WinflowsData.streams[55].Ions[i] = argIons[i];
			}
			// Recomputes solute percent and density from the composition still held in stream,
			// which is the last stream read in the loop.
			lch = (float)Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(stream));
			lden = (float)Chemistry.DensityFromMolal(lch,Globals.Temperature);
            // Reverses the hflow scaling: total weight / density / (1 − lch/100). For example,
            // 9.996 / 1.02 / 0.98 = 10.
            WinflowsData.streams[55].Flow = (Utilities.GetValue(flow / lden / (1 - (0.01 * lch))));
			WinflowsData.streams[55].PH = mph;
			WinflowsData.streams[55].SDI = hden;
			WinflowsData.streams[55].Temperature = Globals.Temperature;

		}

        /// <summary>
        /// Finds the streams within the flowsheet of use
        /// </summary>
		int [] FindStreams()
		{
			// A new array starts with every one of its 48 slots at 0. Any slot not assigned below
			// stays 0 and is skipped when printing.
			int [] streams = new int [48];

			// Slot 0 holds stream 0, which PrintStreams prints even though its value is 0.
			streams[0] = 0;
			streams[1] = FlowsheetData.isFeedByPass ? 1:0;
			streams[2] = FlowsheetData.isFeedPreDose ? 3:0;
			streams[3] = FlowsheetData.isFeedStripper ? 4:0;
			streams[4] = FlowsheetData.isFeedAfterDose ? 5:0;
			streams[5] = 6;

            // The flowsheet branches exclude each other, and the first flag that is true decides
            // which slots are filled.
            if (FlowsheetData.isSingleStage)
			{
				streams[6] = 30;
                streams[7] = FlowsheetData.isProductStripper ? 31 : 0;
				streams[8] = 0;
                // The first DoseLocator row holds the stream number where product dosing is
                // applied. The dosed stream is listed only when that number is 32.
                if (FlowsheetData.isProductDose && Convert.ToInt32(WinflowsData.DoseLocator.Rows[0][0]) == 32) //pdPump
				{
                    streams[8] = FlowsheetData.isProductDose ? 32 : 0;
				}
                streams[9] = 33;
                streams[10] = 34;
				streams[11] = 0;
				if (WinflowsData.ROData.Rows.Count > 0)
				{
                    // Rows.Find looks up a row by primary key. It returns null when key 1 is
                    // missing, so the indexer then throws, and Find throws
                    // MissingPrimaryKeyException if the table has no key.
                    if (Utilities.GetValue(WinflowsData.ROData.Rows.Find(1)["SplitFlow"]) > 0)
                    {
                        streams[11] = 46;
                    }
                    streams[12] = 0;
                    if (FlowsheetData.isProductDose && Convert.ToInt32(WinflowsData.DoseLocator.Rows[0][0]) == 46)
                    {
                        streams[12] = 49; //pdPump1
                    }

					streams[13] = 0;
                    if (FlowsheetData.isEDI)
					{
						if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) ==46)
						{
							streams[13] = 50;}
						else if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 32)
						{
							streams[13] = 44;}
					}
				}
				streams[14] = 0;
                // This is the same condition under which MixStreams fills stream 55.
                if (Globals.streams.Count > 1) {
                    streams[14] = 55;
                    // Slots 15 and 16 are assigned only when their dose flag is set. Otherwise
                    // they keep 0 from array creation.
                    if (FlowsheetData.isProduct1Dose)
                    {
                        streams[15] = 0;
                        if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 55)
                        {
                            streams[15] = 56;
                        }
                    }
                    if (FlowsheetData.isProductDose)
                    {
                        streams[16] = 0;
                        if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 55)
                        {
                            streams[16] = 57;
                        }
                    }
                }
				streams[17] = 0;
                // Slot 17 becomes 58 whenever both isFeedByPass and isProduct1Dose are set.
                if (FlowsheetData.isFeedByPass)
				{
                    if (FlowsheetData.isProduct1Dose)
                    {
                        streams[17] = 58;
                        if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 58)
                        {
                            streams[17] = 58;
                        }
                    }
                    if (FlowsheetData.isProductDose)
                    {
                        streams[18] = 0;
                        if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 58)
                        {
                            streams[18] = 59;
                        }
                    }
				}
                // ERI adds stream 38 at the end of the single-stage list.
                if (FlowsheetData.isERI)
				{
					streams[19] = 0;
					streams[19] = 38;
				}
			}
            else if (FlowsheetData.isTwoPass)
			{
                // Two-pass layout. Slots 6 to 17 follow the first pass, the interstage stages and
                // the second pass in order.
                streams[6] = 9;
				streams[7] = 10;
                streams[8] = FlowsheetData.isInterStripper ? 11 : 0;
                streams[9] = FlowsheetData.isEDI ? 12 : 0;
                streams[10] = FlowsheetData.isInterDose ? 13 : 0;
				streams[11] = 14;
				streams[12] = 15;
				streams[13] = 30;
                streams[14] = FlowsheetData.isProductStripper ? 31 : 0;
				streams[15] = 0;
                if (FlowsheetData.isProductDose && Convert.ToInt32(WinflowsData.DoseLocator.Rows[0][0]) == 32) 
				{
					streams[15] = 32; //pdPump
				}
				streams[16] = 33;
				streams[17] = 34;
				streams[18] = 0;
				
				// The row count is checked first, so an empty ROData table never reaches Find.
				if (WinflowsData.ROData.Rows.Count > 0 && (Utilities.GetValue(WinflowsData.ROData.Rows.Find(1)["SplitFlow"]) >0))
				{ streams[18] = 46;}
				
				if (WinflowsData.ROData.Rows.Count>0)
				{
                    if (Utilities.GetValue(WinflowsData.ROData.Rows.Find(2)["SplitFlow"]) > 0)
                    { streams[19] = 47;}

					streams[20] = 0;
                    if (FlowsheetData.isProductDose)
					{
						if (Convert.ToInt32(WinflowsData.DoseLocator.Rows[0][0]) == 47)
						{
							streams[20] = 52;}
						else if (Convert.ToInt32(WinflowsData.DoseLocator.Rows[0][0]) == 46)
						{
							streams[20] = 49;}
					}
				
					streams[21] = 0;
                    if (FlowsheetData.isEDI && Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 47 )
					{
						streams[21] = 53;}
				}
				streams[22] = 0;
                if (Globals.streams.Count > 1) {
                    streams[22] = 55;
                    if (FlowsheetData.isProduct1Dose)
                    {
                        streams[23] = 0;
                        if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 55)
                        {
                            streams[23] = 56;
                        }
                    }
                    if (FlowsheetData.isProductDose)
                    {
                        streams[24] = 0;
                        if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 55)
                        {
                            streams[24] = 57;
                        }
                    }
                }
                if (FlowsheetData.isERI)
				{
					streams[25] = 0;
					streams[25] = 38;
				}
			}
            else if (FlowsheetData.isTwoStage)
            {
                // Two-stage layout. The split-flow stream of the first RO row, if any, follows the
                // first stream directly.
                streams[6] = 14;
                streams[7] = 0;
                if (WinflowsData.ROData.Rows.Count > 0 && (Utilities.GetValue(WinflowsData.ROData.Rows.Find(1)["SplitFlow"]) > 0))
                {
                    streams[7] = 46;
                }
                streams[8] = 15;
                streams[9] = 16;
                streams[10] = FlowsheetData.isInterStripper ? 17 : 0;
                streams[11] = FlowsheetData.isInterDose ? 18 : 0;
                streams[12] = 19;
                streams[13] = 30;
                streams[14] = 0;
                if (FlowsheetData.isProductDose && Convert.ToInt32(WinflowsData.DoseLocator.Rows[0][0]) == 32)
                {
                    streams[14] = 32; //pdPump
                }
                streams[15] = 33;
                streams[16] = 34;

                if (WinflowsData.ROData.Rows.Count > 0)
                {
                    if (Utilities.GetValue(WinflowsData.ROData.Rows.Find(2)["SplitFlow"]) > 0)
                    { streams[17] = 47; }

                    streams[18] = 0;
                    if (FlowsheetData.isProductDose)
                    {
                        if (Convert.ToInt32(WinflowsData.DoseLocator.Rows[0][0]) == 47)
                        {
                            streams[18] = 52;
                        }
                        else if (Convert.ToInt32(WinflowsData.DoseLocator.Rows[0][0]) == 46)
                        {
                            streams[18] = 49;
                        }
                    }

                    streams[19] = 0;
                    if (FlowsheetData.isEDI && Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 47)
                    {
                        streams[19] = 53;
                    }
                }
                streams[20] = 0;
                if (Globals.streams.Count > 1)
                {
                    streams[20] = 55;
                    if (FlowsheetData.isProduct1Dose)
                    {
                        streams[21] = 0;
                        if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 55)
                        {
                            streams[21] = 56;
                        }
                    }
                    if (FlowsheetData.isProductDose)
                    {
                        streams[22] = 0;
                        if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 55)
                        {
                            streams[22] = 57;
                        }
                    }
                }
                if (FlowsheetData.isERI)
                {
                    streams[23] = 0;
                    streams[23] = 38;
                }
            }
            else if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
			{
                // Three-pass layout, shared by isThreePass and isThreePassInter, covering up to 31
                // slots.
                streams[6] = 9;
				// Slot 7 is filled only when RO row 1 has split flow. Otherwise it keeps the 0
				// from array creation.
				if (WinflowsData.ROData.Rows.Count > 0 && (Utilities.GetValue(WinflowsData.ROData.Rows.Find(1)["SplitFlow"]) > 0))
				{streams[7] = 46;}
				streams[8] = 8;
                streams[9] = FlowsheetData.isInterStripper ? 11 : 0;
				streams[10] = 0;
                streams[11] = FlowsheetData.isInterDose ? 13 : 0;
				streams[12] = 14;
				streams[13] = 20;
                streams[14] = FlowsheetData.isPreProductStripper ? 21 : 0;
				streams[15] = 0;
                streams[16] = FlowsheetData.isPreProductDose ? 23 : 0;
				streams[17] = 24;
				streams[18] = 25;
				streams[19] = 30;
                streams[20] = FlowsheetData.isProductStripper ? 31 : 0;
				streams[21] = 0;
                if (FlowsheetData.isProductDose && Convert.ToInt32(WinflowsData.DoseLocator.Rows[0][0]) == 32)
				{
					streams[21] = 32; //pdPump
				}
				streams[22] = 33;
				streams[23] = 34;
				if (WinflowsData.ROData.Rows.Count>0)
				{
                    if (Utilities.GetValue(WinflowsData.ROData.Rows.Find(2)["SplitFlow"]) > 0)
                    { streams[24] = 47;}

					streams[25] = 0;
                    if (FlowsheetData.isProductDose)
					{
						if (Convert.ToInt32(WinflowsData.DoseLocator.Rows[0][0]) == 47)
						{
							streams[25] = 52;}
						else if (Convert.ToInt32(WinflowsData.DoseLocator.Rows[0][0]) == 46)
						{
							streams[25] = 49;}
					}
					streams[26] = 0;
                    if (FlowsheetData.isEDI)
					{
						if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 47)
						{
							streams[26] = 53;
						}
						else if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 46)
						{
							streams[26] = 50;}
						else if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 32 )
						{
							streams[26] = 44;}
					}
				}
				streams[27] = 0;
                if (Globals.streams.Count > 1) {
                    streams[27] = 55;
                    if (FlowsheetData.isProduct1Dose)
                    {
                        streams[28] = 0;
                        if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 55)
                        {
                            streams[28] = 56;
                        }
                    }
                    if (FlowsheetData.isProductDose)
                    {
                        streams[29] = 0;
                        if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 55)
                        {
                            streams[29] = 57;
                        }
                    }
                }
				if (FlowsheetData.isERI)
				{
					streams[30] = 0;
					streams[30] = 38;
				}
			}
            // Runs after whichever branch was taken and replaces slot 30. In a three-pass
            // flowsheet with ERI, this turns 38 into 54.
            if (FlowsheetData.isPermeateRecycle) {
                streams[30] = 54;
            }
			return streams;

		}

	}
}
