using System;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using Excel9;
using System.Drawing;
using System.Threading;
using AppUI.Data;
using AppUI.Resources;
using AppUI.Utility;
using System.Runtime.InteropServices;
using System.IO;

namespace AppUI
{
    partial class ExcelReport
    {
        /// <summary>
        /// Current worksheet row used by PrintFlowsheetConfiguration while it walks the optional
        /// template lines; as a field it keeps its final value after that method returns.
        /// </summary>
        int row;
        int RowAfterPumpSection;
        /// <summary>
        /// Number of passes or stages set by PrintFlowsheetConfiguration: 1 for single pass, 2 for
        /// two pass or two stage, 3 for three pass. It keeps its previous value, 0 at first, when
        /// none of those flowsheet flags is set.
        /// </summary>
        int PassType;
        /// <summary>
        /// Report-option flags tested in StartPoint; a section's sheet is filled only when its flag
        /// is true and is hidden otherwise.
        /// </summary>
        bool isElementDetail;
        bool isERD;
        bool isCapex;
        double FlowPass1;
        double FlowPass2;
        double FlowPass3;
        double MainFeedFlow;
        double PressPass1;
        double PressPass2;
        double PressPass3;
        double TotalPermPass1;
        double TotalPermPass2;
        double TotalPermPass3;
        int SoftnerID;

        /// <summary>
        /// Excel application instance created in StartPoint; VisibleExcel and the sheet-hiding code
        /// in StartPoint reach the workbook through it.
        /// </summary>
        private ApplicationClass app;
        private Excel9.Range rng;

        /// <summary>
        /// Builds the report. It copies the template workbook to a file the user picks, opens the
        /// copy in a new Excel instance, fills each sheet that the report options select and hides
        /// the rest, then saves. Finally it releases Excel, ends the Excel process it started and
        /// opens the saved file. img is passed only to the Process Data sheet.
        /// </summary>
        public void StartPoint(Image img)
        {
            
            string saveFileName = string.Empty;
            // These stay null until Excel is about to be created, so on an early return the
            // finally block skips the process check entirely.
            Process[] processNames = null;
            Process[] processNamesAfterStart = null;
           
            // The thread culture is captured here so the finally block can put it back after the
            // switch to en-US below.
            Thread thrd = Thread.CurrentThread;
            System.Globalization.CultureInfo culture = thrd.CurrentCulture;
            Excel9.Workbook wrkbook = null;
            
            try
            {
                // Excel calls and number formatting in this method run under en-US. The original
                // culture is restored in finally, including after early returns and exceptions.
                thrd.CurrentCulture = new System.Globalization.CultureInfo("en-US");                               

                //Check Report options for opening excel
                CheckReportOptions();
                // With every report flag false there is nothing to write, so the method returns
                // before any file is copied or Excel is started. The finally block still runs,
                // finds saveFileName empty and opens nothing.
                if (!(isCapex || isEDI || isElementDetail || isERD || isInputSummary || isProcessSummary || isResultsSummary || isStreamsInfo))
                {
                    MessageBox.Show("No Report Selected. Check Report Options.");
                    return;
                }
                
                // Unit display names are resolved once into fields, so each sheet writer labels
                // its values with the current unit choices, e.g. "Temperature, " + tempUnit.
                flowUnit = UnitHelper.GetUnitName((int)UnitType.FlowUnit, UnitHelper.FlowUnit);
                pressUnit = UnitHelper.GetUnitName((int)UnitType.PressureUnit, UnitHelper.PresUnit);
                tempUnit = UnitHelper.GetUnitName((int)UnitType.TemperatureUnit, UnitHelper.TempUnit);
                fluxUnit = UnitHelper.GetUnitName((int)UnitType.FluxUnit, UnitHelper.FluxUnit);

                // These are independent ifs, so when more than one flowsheet flag is true, the
                // last matching block decides designName.
                if (FlowsheetData.isSingleStage)
                {
                    designName = "Single Pass Design";
                }
                if (FlowsheetData.isTwoPass)
                {
                    designName = "Two Pass Design";
                    if (FlowsheetData.isInterPump)
                    {
                        designName += " with Interpass Pump";
                    }
                }
                if (FlowsheetData.isTwoStage)
                {
                    designName = "Two Stage Design";
                    if (FlowsheetData.isInterPump)
                    {
                        designName += " with Interstage Pump";
                    }
                }
                if ((FlowsheetData.isThreePass || FlowsheetData.isThreePassInter))
                {
                    designName = "Three Pass Design";
                    if (FlowsheetData.isInterPump)
                    {
                        designName += " with Interpass Pump";
                    }
                    if (FlowsheetData.isPreProductPump)
                    {
                        designName += (FlowsheetData.isInterPump ? " and " : " with Preproduct Pump");
                    }
                }


                // The template is read from a Report folder beside the application's startup
                // folder, i.e. parent(StartupPath)\Report\Report.xls. It is never edited in place;
                // only the copy is filled.
                string oPath = Directory.GetParent(Application.StartupPath).FullName;
                path = Path.Combine(oPath, "Report");
                path = Path.Combine(path, "Report.xls");

                SaveFileDialog sfd = new SaveFileDialog();
                sfd.DefaultExt = "*.xls";
                sfd.Filter = "Excel Worksheet | *.xls";
                sfd.AddExtension = true;

                // Cancelling the dialog returns before Excel is started. With saveFileName empty
                // and processNames null, finally only restores the culture and releases
                // references.
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    saveFileName = sfd.FileName;
                    try
                    {
                        // Overwrite is allowed, so choosing an existing file replaces it. Any
                        // failure, for example a target file locked because it is open in Excel,
                        // produces the same message whatever the exception was.
                        File.Copy(path, saveFileName, true);
                        
                    }
                    catch (System.Exception)
                    {
                        MessageBox.Show("Please close excel file before generating the Report.");
                        // Clearing the name stops the finally block from launching a file that
                        // could not be written.
                        saveFileName = string.Empty;
                        return;
                    }
                }
                else
                {
                    saveFileName = string.Empty;
                    return;
                }
           
               
                // Excel process IDs are listed before and right after the application is created.
                // The finally block kills a process only when it is in the second list and absent
                // from the first, i.e. the one this call started.
                processNames = System.Diagnostics.Process.GetProcessesByName("EXCEL");
                
                                
                app = new ApplicationClass();
                processNamesAfterStart = System.Diagnostics.Process.GetProcessesByName("EXCEL");
                // watch times each phase and writes the milliseconds to trace output; each Stop,
                // Trace, Reset, Start group closes one phase and opens the next.
                watch.Reset();
                watch.Start();
                // User input in the Excel instance is switched off while sheets are filled and
                // switched back on just before saving.
                app.Interactive = false;
                // The copy is opened writable (ReadOnly false) without updating links (UpdateLinks
                // 0), so the later Save writes back to saveFileName.
                wrkbook = (Excel9.Workbook)app.Workbooks.Open(saveFileName, 0, false, 5, "", "", true, Excel9.XlPlatform.xlWindows, "\t", true, false, 0, true);
                watch.Stop();
                System.Diagnostics.Trace.WriteLine("Workbook : " + watch.ElapsedMilliseconds);
                watch.Reset();
                watch.Start();


                // When Utilities.Version returns an empty string, neither string gets its prefix.
                // PrintHeader writes both into cells A2 and A3 of every filled sheet.
                version = Utilities.Version(out dbVersion);
                if (version != string.Empty)
                {
                    version = "Winflows Version " + version;
                    dbVersion = "DataBase Version " + dbVersion;
                }

                //Check report options to show the corresponding sheets
                if (isInputSummary)
                {                    
                    // A selected section fills its sheet. The else branch sets an unselected sheet
                    // to xlSheetVeryHidden, which Excel's own Unhide command cannot reveal. The
                    // sheet names in these lookups must match the template exactly.
                    InputSummarySheet(wrkbook);
                }
                else
                {
                    ((Excel9._Worksheet)app.ActiveWorkbook.Sheets["Input Data Summary"] as Excel9.Worksheet).Visible = Excel9.XlSheetVisibility.xlSheetVeryHidden;
                }

                watch.Stop();
                System.Diagnostics.Trace.WriteLine("Input Summ : " + watch.ElapsedMilliseconds);
                watch.Reset();
                watch.Start();

                //Check report options to show the corresponding sheets
                if (isResultsSummary)
                {
                    ResultSummary(wrkbook);
                }
                else
                {
                    ((Excel9._Worksheet)app.ActiveWorkbook.Sheets["Results Summary"] as Excel9.Worksheet).Visible = Excel9.XlSheetVisibility.xlSheetVeryHidden;
                }

                watch.Stop();
                System.Diagnostics.Trace.WriteLine("result Summ : " + watch.ElapsedMilliseconds);
                watch.Reset();
                watch.Start();

                //Check report options to show the corresponding sheets
                if (isProcessSummary)
                {
                    // Only the Process Data sheet receives the image passed to StartPoint.
                    ProcessData(wrkbook, img);
                }
                else
                {
                    ((Excel9._Worksheet)app.ActiveWorkbook.Sheets["Process Data"] as Excel9.Worksheet).Visible = Excel9.XlSheetVisibility.xlSheetVeryHidden;
                }

                watch.Stop();
                System.Diagnostics.Trace.WriteLine("Process Summ : " + watch.ElapsedMilliseconds);
                watch.Reset();
                watch.Start();
                //Check report options to show the corresponding sheets
                if (isStreamsInfo)
                {
                    StreamsSection(wrkbook);
                }
                else
                {
                    ((Excel9._Worksheet)app.ActiveWorkbook.Sheets["Streams Info"] as Excel9.Worksheet).Visible = Excel9.XlSheetVisibility.xlSheetVeryHidden;
                }
                
                watch.Stop();
                System.Diagnostics.Trace.WriteLine("Streams : " + watch.ElapsedMilliseconds);
                watch.Reset();
                watch.Start();
                //Check report options to show the corresponding sheets
                if (isElementDetail)
                {
                    ElementDetails(wrkbook);
                }
                else
                {
                    ((Excel9._Worksheet)app.ActiveWorkbook.Sheets["Element Detail Data"] as Excel9.Worksheet).Visible = Excel9.XlSheetVisibility.xlSheetVeryHidden;
                }
                
                watch.Stop();
                System.Diagnostics.Trace.WriteLine("Elements : " + watch.ElapsedMilliseconds);
                watch.Reset();
                watch.Start();
                //Check report options to show the corresponding sheets
                if (isEDI)
                {
                   EDISection(wrkbook);
                }
                else
                {
                    ((Excel9._Worksheet)app.ActiveWorkbook.Sheets["EDI"] as Excel9.Worksheet).Visible = Excel9.XlSheetVisibility.xlSheetVeryHidden;
                }

                watch.Stop();
                System.Diagnostics.Trace.WriteLine("EDI : " + watch.ElapsedMilliseconds);
                watch.Reset();
                watch.Start();
                //Check report options to show the corresponding sheets
                if (isERD)
                {
                    // With the ERD option on, each recovery-device sheet is filled only when the
                    // flowsheet uses that device. With the option off, all three sheets are hidden
                    // whatever the flowsheet holds.
                    if (FlowsheetData.isERI)
                    {
                        WXSection(wrkbook);
                    }
                    else
                    {
                        ((Excel9._Worksheet)app.ActiveWorkbook.Sheets["Work Exchanger"] as Excel9.Worksheet).Visible = Excel9.XlSheetVisibility.xlSheetVeryHidden;
                    }

                    if (FlowsheetData.isTurbo)
                    {
                        PXSection(wrkbook);
                    }
                    else
                    {
                        ((Excel9._Worksheet)app.ActiveWorkbook.Sheets["Turbo"] as Excel9.Worksheet).Visible = Excel9.XlSheetVisibility.xlSheetVeryHidden;
                    }

                    if (FlowsheetData.isPelton)
                    {
                        PeltonWheelSection(wrkbook);
                    }
                    else
                    {
                        ((Excel9._Worksheet)app.ActiveWorkbook.Sheets["Pelton Wheel"] as Excel9.Worksheet).Visible = Excel9.XlSheetVisibility.xlSheetVeryHidden;
                    }
                }
                else
                {
                    ((Excel9._Worksheet)wrkbook.Sheets["Work Exchanger"] as Excel9.Worksheet).Visible = Excel9.XlSheetVisibility.xlSheetVeryHidden;
                    ((Excel9._Worksheet)wrkbook.Sheets["Turbo"] as Excel9.Worksheet).Visible = Excel9.XlSheetVisibility.xlSheetVeryHidden;
                    ((Excel9._Worksheet)wrkbook.Sheets["Pelton Wheel"] as Excel9.Worksheet).Visible = Excel9.XlSheetVisibility.xlSheetVeryHidden;
                }

                //Check report options to show the corresponding sheets
                if (isCapex)
                {
                    // When Capex-Opex is not selected it is set to xlSheetHidden rather than very
                    // hidden, so unlike the other unselected sheets a user can unhide it from
                    // Excel.
                    CapexOpex(wrkbook);
                }
                else
                {
                    ((Excel9._Worksheet)wrkbook.Sheets["Capex-Opex"] as Excel9.Worksheet).Visible = Excel9.XlSheetVisibility.xlSheetHidden;
                }
                
                // The rename runs after every section, so the "Work Exchanger" name used by
                // WXSection and by the hiding code is still valid when those run. It also applies
                // when that sheet was hidden because ERD was not selected.
                if(FlowsheetData.isERI)
                {
                    // The Rows.Count test comes first, so an empty ERDLocator table does not throw
                    // on Rows[0]. Only the value 2 in its first cell relabels cells A3 and A4 and
                    // renames the sheet.
                    if(WinflowsData.ERDLocator.Rows.Count>0 && Utilities.GetValue(WinflowsData.ERDLocator.Rows[0][0])==2)
                    {
                        
                        ((Excel9._Worksheet)wrkbook.Sheets["Work Exchanger"] as Excel9.Worksheet).Cells[3, 1] = "Pressure Exchanger";
                        ((Excel9._Worksheet)wrkbook.Sheets["Work Exchanger"] as Excel9.Worksheet).Cells[4, 1] = "Pressure Exchanger";
                        ((Excel9._Worksheet)wrkbook.Sheets["Work Exchanger"] as Excel9.Worksheet).Name = "Pressure Exchanger";
                    }
                }
                
                // Input is re-enabled and the first worksheet, by Excel's 1-based index, is
                // activated so the saved workbook opens on it.
                app.Interactive = true;
                if (app.ActiveWorkbook.Worksheets.Count > 0)
                {
                    ((Excel9._Worksheet)app.ActiveWorkbook.Worksheets[1] as Excel9.Worksheet).Activate();
                }
                
                // Saves to saveFileName, the path the copy was opened from.
                wrkbook.Save();
                watch.Stop();
                System.Diagnostics.Trace.WriteLine("End : " + watch.ElapsedMilliseconds);
                watch.Reset();
            }
            finally
            {
                // Releasing the workbook's runtime callable wrapper drops this method's hold on
                // the Excel object; IsComObject keeps a non-COM value from reaching
                // ReleaseComObject.
                if (wrkbook != null)
                {                   
                    if (System.Runtime.InteropServices.Marshal.IsComObject(wrkbook)) System.Runtime.InteropServices.Marshal.ReleaseComObject(wrkbook);
                    wrkbook = null;
                }
                
                ReleaseComObject();

                if (processNames != null)
                {
                    // IDs of the Excel processes that existed before this call; the fresh process
                    // list below is compared against them.
                    int[] index = new int[processNames.Length];
                    int indexpos = 0;
                    foreach (Process p in processNames)
                    {
                        index[indexpos] = p.Id;
                        indexpos++;
                    }

                    // The snapshot is taken again after release. Only processes that appeared
                    // while the Excel application was being created are considered, so instances
                    // opened by the user later are left running.
                    Process[] processList = System.Diagnostics.Process.GetProcessesByName("EXCEL");
                    foreach (Process process in processList)
                    {
                        int pos = Array.IndexOf(index, process.Id);
                        // An Excel process that started with the application created by this
                        // method is killed here, so it does not stay in memory after its COM
                        // references are released.
                        if (pos == -1 && processNamesAfterStart != null && Array.Exists(processNamesAfterStart, started => started.Id == process.Id))
                        {
                            process.Kill();
                        }
                    }
                }
                
                // Restores the culture captured at the start, whether the method finished,
                // returned early or threw.
                thrd.CurrentCulture = culture;

                // Runs whenever a file name was kept, including when an exception escaped after
                // the copy, so the user sees whatever was written. A cancelled dialog or a failed
                // copy leaves the name empty and skips it.
                if (saveFileName != string.Empty)
                {
                    Process process = new Process();
                    process.StartInfo.FileName = saveFileName;
                    Utilities.OpenThroughHost(process.StartInfo);
                    // UseShellExecute lets the operating system open the .xls path with its
                    // registered program instead of starting it as an executable.
                    process.StartInfo.UseShellExecute = true;
                    process.Start();

                }
            }

        }

        /// <summary>
        /// Input Summary Sheet
        /// </summary>
        /// <param name="workBook">workbook</param>
        private void InputSummarySheet(Excel9.Workbook workBook)
        {

            // Each section wrapper follows the same steps: look up the sheet by its template name,
            // activate it, write the version header, fill the body, then release the worksheet
            // wrapper and null the local.
            Excel9.Worksheet workSheet = (Excel9.Worksheet)workBook.Sheets["Input Data Summary"];
            workSheet.Activate();
            PrintHeader(workSheet);
            
            PrintProjectInformation(workSheet);
            // PrintFlowsheetConfiguration deletes template rows. PrintFeedInformation, which runs
            // after it, finds its block through the named range FeedInfo, which moves up with
            // those deletions, so the order of these calls matters.
            PrintFlowsheetConfiguration(workSheet);
            PrintFeedInformation(workSheet);
            PrintFlowRateSpecifications(workSheet);
            PrintArrayData(workSheet);
            PrintDosingSpec(workSheet);
            PrintStrippingSpec(workSheet);


            if (System.Runtime.InteropServices.Marshal.IsComObject(workSheet)) System.Runtime.InteropServices.Marshal.ReleaseComObject(workSheet);
            workSheet = null;
        }

        /// <summary>
        /// Result Summary Sheet
        /// </summary>
        /// <param name="workBook">workbook</param>
        private void ResultSummary(Excel9.Workbook workBook)
        {

            Excel9.Worksheet workSheet = (Excel9.Worksheet)workBook.Sheets["Results Summary"];
            workSheet.Activate();
            PrintHeader(workSheet);
            PrintFlowData(workSheet);

            if (System.Runtime.InteropServices.Marshal.IsComObject(workSheet)) System.Runtime.InteropServices.Marshal.ReleaseComObject(workSheet);
            workSheet = null;
        }

       /// <summary>
        /// Streams Info Screen
        /// </summary>
        /// <param name="workBook">workbook</param>
        private void StreamsSection(Excel9.Workbook workBook)
        {

            Excel9.Worksheet workSheet = (Excel9.Worksheet)workBook.Sheets["Streams Info"];
            workSheet.Activate();
            PrintHeader(workSheet);
            PrintStreams(workSheet);

            if (System.Runtime.InteropServices.Marshal.IsComObject(workSheet)) System.Runtime.InteropServices.Marshal.ReleaseComObject(workSheet);
            workSheet = null;

        }

        /// <summary>
        /// EDI Section
        /// </summary>
        /// <param name="workBook">workbook</param>
        private void EDISection(Excel9.Workbook workBook)
        {

            Excel9.Worksheet workSheet = (Excel9.Worksheet)workBook.Sheets["EDI"];
            workSheet.Activate();
            PrintHeader(workSheet);
            EDIData(workSheet);
            if (System.Runtime.InteropServices.Marshal.IsComObject(workSheet)) System.Runtime.InteropServices.Marshal.ReleaseComObject(workSheet);
            workSheet = null;

        }

        /// <summary>
        /// Work Exchanger Section
        /// </summary>
        /// <param name="workBook">workbook</param>
        private void WXSection(Excel9.Workbook workBook)
        {

            // StartPoint may rename this sheet to "Pressure Exchanger" only after this wrapper has
            // filled it, so the name used here stays valid.
            Excel9.Worksheet workSheet = (Excel9.Worksheet)workBook.Sheets["Work Exchanger"];
            workSheet.Activate();
            PrintHeader(workSheet);
            WorkExchanger(workSheet);
            if (System.Runtime.InteropServices.Marshal.IsComObject(workSheet)) System.Runtime.InteropServices.Marshal.ReleaseComObject(workSheet);
            workSheet = null;

        }

        /// <summary>
        /// Press Exchanger Section
        /// </summary>
        /// <param name="workBook">workbook</param>
        private void PXSection(Excel9.Workbook workBook)
        {

            // The sheet named "Turbo" is filled through PressExchanger; StartPoint calls this only
            // when FlowsheetData.isTurbo is set.
            Excel9.Worksheet workSheet = (Excel9.Worksheet)workBook.Sheets["Turbo"];
            workSheet.Activate();
            PrintHeader(workSheet);
            PressExchanger(workSheet);
            if (System.Runtime.InteropServices.Marshal.IsComObject(workSheet)) System.Runtime.InteropServices.Marshal.ReleaseComObject(workSheet);
            workSheet = null;
        }

        /// <summary>
        /// Pelton Wheel Section
        /// </summary>
        /// <param name="workBook">workbook</param>
        private void PeltonWheelSection(Excel9.Workbook workBook)
        {

            Excel9.Worksheet workSheet = (Excel9.Worksheet)workBook.Sheets["Pelton Wheel"];
            workSheet.Activate();
            PrintHeader(workSheet);
            PeltonWheel(workSheet);
            if (System.Runtime.InteropServices.Marshal.IsComObject(workSheet)) System.Runtime.InteropServices.Marshal.ReleaseComObject(workSheet);
            workSheet = null;
        }

        /// <summary>
        /// Element Details
        /// </summary>
        /// <param name="workBook">workbook</param>
        private void ElementDetails(Excel9.Workbook workBook)
        {

            Excel9.Worksheet workSheet = (Excel9.Worksheet)workBook.Sheets["Element Detail Data"];
            workSheet.Activate();
            PrintHeader(workSheet);
            ElementDetailData(workSheet);
            if (System.Runtime.InteropServices.Marshal.IsComObject(workSheet)) System.Runtime.InteropServices.Marshal.ReleaseComObject(workSheet);
            workSheet = null;
        }

        /// <summary>
        /// Process Data
        /// </summary>
        /// <param name="workBook">Process Data workbook</param>
        private void ProcessData(Excel9.Workbook workBook, Image img)
        {

            Excel9.Worksheet workSheet = (Excel9.Worksheet)workBook.Sheets["Process Data"];
            workSheet.Activate();
            PrintHeader(workSheet);
            // Unlike the other section bodies, ProcessDataSheet also receives the image.
            ProcessDataSheet(workSheet, img);
            if (System.Runtime.InteropServices.Marshal.IsComObject(workSheet)) System.Runtime.InteropServices.Marshal.ReleaseComObject(workSheet);
            workSheet = null;
        }

        /// <summary>
        /// Capital Expenditure and Operational Expenditure
        /// </summary>
        /// <param name="workbook">Workbook</param>
        private void CapexOpex(Excel9.Workbook workbook)
        {
            Excel9.Worksheet workSheet = (Excel9.Worksheet)workbook.Sheets["Capex-Opex"];
            workSheet.Activate();
            PrintHeader(workSheet);
            CapexOpexSheet(workSheet); 
            if (System.Runtime.InteropServices.Marshal.IsComObject(workSheet)) System.Runtime.InteropServices.Marshal.ReleaseComObject(workSheet);
            workSheet = null;
        }

        /// <summary>
        /// To show  Excel
        /// </summary>
        public void VisibleExcel()
        {
            // Throws NullReferenceException if app has not been assigned.
            app.Visible = true;
        }
        
        private void PrintHeader(Excel9.Worksheet workSheet)
        {
            //To show version 
            workSheet.Cells[2, 1] = version;
            // Column A, row 3 holds the database version line. StartPoint's rename step writes to
            // the same A3 cell of the exchanger sheet after this has run.
            workSheet.Cells[3, 1] = dbVersion;
        }

        private void PrintProjectInformation(Excel9.Worksheet workSheet)
        {

            // With no project row, the cells keep the template content. ProjectName is written as
            // the raw field value, while the other fields go through ToString().Trim(), so a
            // DBNull in those fields becomes an empty string.
            if (WinflowsData.ProjectInfo.Rows.Count > 0)
            {
                workSheet.Cells[6, 3] = WinflowsData.ProjectInfo.Rows[0]["ProjectName"];
                workSheet.Cells[7, 3] = WinflowsData.ProjectInfo.Rows[0]["Engineer"].ToString().Trim();
                workSheet.Cells[8, 3] = WinflowsData.ProjectInfo.Rows[0]["Location"].ToString().Trim();
                workSheet.Cells[9, 3] = WinflowsData.ProjectInfo.Rows[0]["EMail"].ToString().Trim();
                workSheet.Cells[10, 3] = WinflowsData.ProjectInfo.Rows[0]["Phone"].ToString().Trim();
                workSheet.Cells[11, 3] = WinflowsData.ProjectInfo.Rows[0]["Notes"].ToString().Trim();
            }
        }

        private void PrintFlowsheetConfiguration(Excel9.Worksheet workSheet)
        {

            string FlowsheetType = "";
            string FeedPreDose = "";
            string FeedAfterDose = "";
            string ProductDose = "";
            string Product1Dose = "";
            string FeedStripper = "";
            string ProductStripper = "";
            string FeedByPass = "";
            // This else-if chain takes the first matching flag, unlike the independent checks that
            // set designName in StartPoint. When no flag matches, PassType keeps its earlier value
            // and FlowsheetType stays empty.
            if (FlowsheetData.isSingleStage)
            {
                PassType = 1;
                FlowsheetType = "Single Pass Flowsheet";
            }
            else if (FlowsheetData.isTwoPass)
            {
                PassType = 2;
                FlowsheetType = "Two Pass Flowsheet";
            }
            else if (FlowsheetData.isTwoStage)
            {
                PassType = 2;
                FlowsheetType = "Two Stage Flowsheet";
            }
            else if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
            {
                PassType = 3;
                FlowsheetType = "Three Pass Flowsheet";
            }

            FeedPreDose = FlowsheetData.isFeedPreDose ? "Yes" : "No";
            FeedAfterDose = FlowsheetData.isFeedAfterDose ? "Yes" : "No";
            ProductDose = FlowsheetData.isProductDose ? "Yes" : "No";
            Product1Dose = FlowsheetData.isProduct1Dose ? "Yes" : "No";
            FeedStripper = FlowsheetData.isFeedStripper ? "Yes" : "No";
            ProductStripper = FlowsheetData.isProductStripper ? "Yes" : "No";
            FeedByPass = FlowsheetData.isFeedByPass ? "Yes" : "No";
            // Requires FlowSpecification to hold at least one row. A recycle value above 0 prints
            // Yes; zero or less prints No.
            string RecycleFeed1 = Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"]) > 0 ? "Yes" : "No";
            string RecycleFeed2 = Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) > 0 ? "Yes" : "No";
            string RecycleFeed3 = Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) > 0 ? "Yes" : "No";
            string RecycleFeed4 = Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle4"]) > 0 ? "Yes" : "No";
            string RecycleFeed5 = Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle5"]) > 0 ? "Yes" : "No";

            Excel9.Range rng = null;
            workSheet.Cells[14, 4] = FlowsheetType.ToString();
            workSheet.Cells[15, 4] = FeedPreDose;
            workSheet.Cells[16, 4] = FeedAfterDose;

            // Rows from 17 down are optional template lines. Each block either writes column D and
            // advances row, or deletes the whole row with shift up so the next line moves into the
            // same row number. A three-pass flowsheet fills rows 17 to 32 and ends with row 33. A
            // single pass deletes ten lines and ends at 23, with the recycle-1 answer in row 22.
            row = 17;
            //Interstage dose
            if (PassType == 2 || PassType == 3)
            {
                if (FlowsheetData.isInterDose)
                {
                    (workSheet.Cells[row, 4] as Excel9.Range).Value2 = "Yes";
                }
                else
                {
                    (workSheet.Cells[row, 4] as Excel9.Range).Value2 = "No";
                }
                row++;
            }
            else
            {
                // The line is removed at the unchanged row number; row is not advanced because the
                // next template line now sits there.
                rng = (workSheet.Cells[row, 1] as Excel9.Range).EntireRow;
                rng.Delete(Excel9.XlDeleteShiftDirection.xlShiftUp);
            }
            //Preproduct dose
            if (PassType == 3)
            {
                if (FlowsheetData.isPreProductDose)
                {
                    (workSheet.Cells[row, 4] as Excel9.Range).Value2 = "Yes";
                }
                else
                {
                    (workSheet.Cells[row, 4] as Excel9.Range).Value2 = "No";
                }
                row++;
            }
            else
            {
                rng = (workSheet.Cells[row, 1] as Excel9.Range).EntireRow;
                rng.Delete(Excel9.XlDeleteShiftDirection.xlShiftUp);
            }

            (workSheet.Cells[row, 4] as Excel9.Range).Value2 = Product1Dose;
            row++;
            
            (workSheet.Cells[row, 4] as Excel9.Range).Value2 = ProductDose;
            row++;

            (workSheet.Cells[row, 4] as Excel9.Range).Value2 = FeedStripper;
            row++;

            //Interstage stripping
            if (PassType == 2 || PassType == 3)
            {
                if (FlowsheetData.isInterStripper)
                {
                    (workSheet.Cells[row, 4] as Excel9.Range).Value2 = "Yes";
                }
                else
                {
                    (workSheet.Cells[row, 4] as Excel9.Range).Value2 = "No";
                }
                row++;
            }
            else
            {
                rng = (workSheet.Cells[row, 1] as Excel9.Range).EntireRow;
                rng.Delete(Excel9.XlDeleteShiftDirection.xlShiftUp);
            }
            //PreProduct Stripping
            if (PassType == 3)
            {
                if (FlowsheetData.isPreProductStripper)
                {
                    (workSheet.Cells[row, 4] as Excel9.Range).Value2 = "Yes";
                }
                else
                {
                    (workSheet.Cells[row, 4] as Excel9.Range).Value2 = "No";
                }
                row++;
            }
            else
            {
                rng = (workSheet.Cells[row, 1] as Excel9.Range).EntireRow;
                rng.Delete(Excel9.XlDeleteShiftDirection.xlShiftUp);
            }

            (workSheet.Cells[row, 4] as Excel9.Range).Value2 = ProductStripper;
            row++;

            (workSheet.Cells[row, 4] as Excel9.Range).Value2 = FeedByPass;
            row++;

            (workSheet.Cells[row, 4] as Excel9.Range).Value2 = RecycleFeed1;
            row++;
            //Intertage recycle
            if (FlowsheetData.isTwoPass || PassType == 3)
            {
                (workSheet.Cells[row, 4] as Excel9.Range).Value2 = RecycleFeed2;
                row++;
                (workSheet.Cells[row, 4] as Excel9.Range).Value2 = RecycleFeed3;
                row++;
            }
            else
            {
                // Two-stage flowsheets have PassType 2 but are not isTwoPass, so they also take
                // this branch. Deleting twice at the same row removes two consecutive lines,
                // because the second moves up into the row freed by the first delete.
                rng = (workSheet.Cells[row, 1] as Excel9.Range).EntireRow;
                rng.Delete(Excel9.XlDeleteShiftDirection.xlShiftUp);
                rng = (workSheet.Cells[row, 1] as Excel9.Range).EntireRow;
                rng.Delete(Excel9.XlDeleteShiftDirection.xlShiftUp);
            }
            //Preproduct recycle
            if (PassType == 3)
            {
                (workSheet.Cells[row, 4] as Excel9.Range).Value2 = RecycleFeed4;
                row++;
                (workSheet.Cells[row, 4] as Excel9.Range).Value2 = RecycleFeed5;
                row++;
            }
            else
            {
                rng = (workSheet.Cells[row, 1] as Excel9.Range).EntireRow;
                rng.Delete(Excel9.XlDeleteShiftDirection.xlShiftUp);
                rng = (workSheet.Cells[row, 1] as Excel9.Range).EntireRow;
                rng.Delete(Excel9.XlDeleteShiftDirection.xlShiftUp);
            }

            //Interstage Pump
            if (PassType == 2 || PassType == 3)
            {
                (workSheet.Cells[row, 4] as Excel9.Range).Value2 = FlowsheetData.isInterPump ? "Yes" : "No";
                row++;
            }
            else
            {
                rng = (workSheet.Cells[row, 1] as Excel9.Range).EntireRow;
                rng.Delete(Excel9.XlDeleteShiftDirection.xlShiftUp);
            }
            //Preproduct pump
            if (PassType == 3)
            {
                (workSheet.Cells[row, 4] as Excel9.Range).Value2 = FlowsheetData.isPreProductPump ? "Yes" : "No";
                row++;
            }
            else
            {
                rng = (workSheet.Cells[row, 1] as Excel9.Range).EntireRow;
                rng.Delete(Excel9.XlDeleteShiftDirection.xlShiftUp);
            }

        }

        private void PrintFeedInformation(Excel9.Worksheet workSheet)
        {

            // The block's position comes from the workbook name FeedInfo rather than a fixed row,
            // because the earlier row deletions on this sheet shift it. With FeedInfo at row R,
            // temperatures go to R+1, pH to R+2, SDI to R+3, the composition heading to R+5 and
            // the first ion to R+6.
            Excel9.Range rng = workSheet.get_Range("FeedInfo", "FeedInfo");
            int rngRow = rng.Row;
            
            double sdi = StreamsHelper.GetStreamSDI(0);
            string SDI = sdi.ToString("0.00", UnitHelper.NumberFormat);


            rngRow += 1;
            (workSheet.Cells[rngRow, 1] as Excel9.Range).Value2 = "Temperature, " + tempUnit;

            (workSheet.Cells[rngRow, 3] as Excel9.Range).Value2 = "Raw Feed:";
            (workSheet.Cells[rngRow, 4] as Excel9.Range).Value = Globals.FeedTemp;

            (workSheet.Cells[rngRow, 5] as Excel9.Range).Value2 = "RO-1:";
            (workSheet.Cells[rngRow, 6] as Excel9.Range).Value = Globals.RO1Temp;

            if (FlowsheetData.isTwoStage || FlowsheetData.isTwoPass)
            {
                (workSheet.Cells[rngRow, 7] as Excel9.Range).Value2 = "RO-2:";
                (workSheet.Cells[rngRow, 8] as Excel9.Range).Value = Globals.RO2Temp;
            }
            if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
            {
                (workSheet.Cells[rngRow, 7] as Excel9.Range).Value2 = "RO-2:";
                (workSheet.Cells[rngRow, 8] as Excel9.Range).Value = Globals.RO2Temp;
                (workSheet.Cells[rngRow, 9] as Excel9.Range).Value2 = "RO-3:";
                (workSheet.Cells[rngRow, 10] as Excel9.Range).Value = Globals.RO3Temp;
            }

            rngRow += 1;
            (workSheet.Cells[rngRow, 4] as Excel9.Range).Value = StreamsHelper.GetStreampH(0);

            rngRow += 1;
            (workSheet.Cells[rngRow, 4] as Excel9.Range).Value = StreamsHelper.GetStreamSDI(0);
            

            // Rows.Find searches by the table's primary key and returns null when no row matches,
            // and the ["Name"] indexer would then throw.
            rngRow = rngRow + 3;
            ((workSheet.Cells[rngRow - 1, 1]) as Excel9.Range).Value2 = "Feed Stream Composition(mg/l): Source - " + MasterData.FeedSource.Rows.Find(FlowsheetData.FeedSource)["Name"].ToString();
            foreach (DataRow dataRow in WinflowsData.WAComposition.Rows)
            {
                // Rows whose ion name contains "Total" (case-sensitive match) are left out of the
                // list.
                if (!dataRow["ion"].ToString().Contains("Total"))
                {
                    Excel9.Range range = null;
                    Excel9.Range range1 = (Excel9.Range)workSheet.Cells[rngRow, 4];
                    range = range1.EntireRow;
                    // A fresh row is inserted at rngRow for each ion, shifting the template lines
                    // below it down, so whatever follows the list in the template stays beneath
                    // the last ion. With three listed ions, rngRow ends at R+9.
                    range.Insert(Excel9.XlInsertShiftDirection.xlShiftDown);
                    (workSheet.Cells[rngRow, 1] as Excel9.Range).Value2 = dataRow["ion"].ToString();
                    (workSheet.Cells[rngRow, 4] as Excel9.Range).Value = dataRow["mg/l"];
                    rngRow += 1;
                                        
                }
 
            }
        }
    }
}
