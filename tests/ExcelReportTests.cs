/*
 * Checks the Excel report built from a calculated design by reading the saved workbook back with
 * NPOI. Report runs the report with a timer that fills in its save dialog, then loads the file and
 * deletes it. The helpers turn A1-style addresses and column-A labels into cells, so assertions
 * follow the template even where sections move with the design. Each test fills the shared static
 * project data through Designs, calculates, adds the rows the input forms would save, and compares
 * the sheets with the calculation's own values in the user's units.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AppUI;
using AppUI.Data;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

public class ExcelReportTests
{
	[Fact]
	public void SingleStageReportHoldsTheDesign()
	{
		Designs.New();
		Designs.Feed(Designs.BrackishWater);
		Designs.Flows(50f, 75f);
		Designs.Array(1, "AG-400", 6, 6);
		Designs.Calculate(Calculation.CalculateSingleStage);
		// The membrane costs as the CAPEX/OPEX form saves them.
		WinflowsData.CapexMemb.Rows.Add(1, MasterData.Elements.Select("strModel = 'AG-400'")[0]["nElementNumber"], 36, 6, 500, 1000, 5, 10);
		WinflowsData.CapexOthers.Rows.Add(0, "AOT", 0, 8000);
		WinflowsData.CapexOthers.Rows.Add(1, "Stripper", 1, 0, 0, 0);
		WinflowsData.CapexOthers.Rows.Add(2, "Flow", 0, 1200);

		HSSFWorkbook book = Report();

		ISheet input = book.GetSheet("Input Data Summary");
		Assert.Equal("Single Pass Flowsheet", Text(input, "D14"));
		int sodium = Find(input, "Sodium (Na)");
		// Sections lower on the sheet move with the design, so they are located by their label
		// rather than by a fixed address.
		Assert.Equal(710.5, Number(input, "D" + sodium), 1);
		// The element model sits three rows below the array section's label.
		int array = Find(input, "First Pass Array Data") + 3;
		Assert.Equal("AG-400", Text(input, "D" + array));
		// No Dosing rows were added, so the report leaves out the dosing section.
		Assert.Equal(-1, Find(input, "Dosing Specification"));

		ISheet results = book.GetSheet("Results Summary");
		// Feed, product and concentrate flows (streams 0, 33 and 34), compared in the user's flow
		// unit to one decimal.
		Assert.Equal(Flow(0), Number(results, "C8"), 1);
		Assert.Equal(Flow(33), Number(results, "C9"), 1);
		Assert.Equal(Flow(34), Number(results, "C10"), 1);
		Assert.Equal(StreamsHelper.GetStreamTDS(34), Number(results, "I10"), 1);
		Assert.Equal(Pressure(RODataHelper.roData[0].stage[0].feedPress), Number(results, "G26"), 2);
		Assert.Equal(36, Number(results, "C27"));

		ISheet elements = book.GetSheet("Element Detail Data");
		Assert.Equal("Elem 6", Text(elements, "G13"));
		Assert.Equal(Pressure(RODataHelper.roData[0].stage[0].module[0].feedPress), Number(elements, "B18"), 2);

		ISheet costs = book.GetSheet("Capex-Opex");
		// 36 elements at $500 give 18000; adding 6 housings at $1000 makes the total 24000.
		Assert.Equal(36 * 500, Number(costs, "H13"));
		Assert.Equal(36 * 500 + 6 * 1000, Number(costs, "E34"));

		// The EDI sheet is very hidden for a design without EDI, and the workbook opens on its
		// first sheet.
		Assert.True(book.IsSheetVeryHidden(book.GetSheetIndex("EDI")));
		Assert.Equal(0, book.ActiveSheetIndex);
	}

	[Fact]
	public void TwoPassReportListsTheDosingAndBothPasses()
	{
		Designs.New();
		FlowsheetData.isSingleStage = false;
		FlowsheetData.isTwoPass = FlowsheetData.isInterPump = FlowsheetData.isFeedPreDose = FlowsheetData.isInterDose = true;
		Designs.Feed(Designs.BrackishWater);
		Designs.Flows(40f, 75f, 85f);
		Designs.Array(1, "AG-400", 6, 6);
		Designs.Array(2, "AG-400", 3, 6);
		// The six dosing points as the Dosing form saves them: acid to pH 6.5 on the feed, caustic
		// soda to pH 8.5 between the passes, the others without a chemical.
		WinflowsData.Dosing.Rows.Add(1, 1, 1, 6.5f, 0, 0, 0);
		WinflowsData.Dosing.Rows.Add(2, 0, 0, 0, 0, 0, 0);
		// Point 3 lies between the passes. The report names chemical 5 here Caustic Soda and
		// chemical 1 on point 1 Sulfuric Acid.
		WinflowsData.Dosing.Rows.Add(3, 5, 1, 8.5f, 0, 0, 0);
		for (int point = 4; point <= 6; point++)
			WinflowsData.Dosing.Rows.Add(point, 0, 0, 0, 0, 0, 0);
		Designs.Calculate(Calculation.CalculateTwoPass);

		HSSFWorkbook book = Report();

		ISheet input = book.GetSheet("Input Data Summary");
		int dosing = Find(input, "Dosing Specification");
		Assert.Equal("6.5 pH using Sulfuric Acid", Text(input, "D" + (dosing + 1)));
		Assert.Equal("Interpass Dosing to", Text(input, "A" + (dosing + 2)));
		Assert.Equal("8.5 pH using Caustic Soda", Text(input, "D" + (dosing + 2)));

		ISheet results = book.GetSheet("Results Summary");
		// The second Pass Results label is found by searching again from the row after the first.
		int pass2 = Find(results, "Pass Results", Find(results, "Pass Results") + 1);
		Assert.Equal("Pass 2", Text(results, "I" + pass2));
		Assert.Equal(StreamsHelper.GetStreamTDS(15), Number(results, "E" + (pass2 + 1)), 1);
		Assert.Equal(Pressure(RODataHelper.roData[1].stage[0].feedPress), Number(results, "G" + (pass2 + 5)), 2);

		ISheet process = book.GetSheet("Process Data");
		int chemicals = Find(process, "Chemical Additions");
		Assert.Equal("Sulfuric Acid in Feed", Text(process, "A" + (chemicals + 2)));
		Assert.Equal("Caustic Soda in Inter", Text(process, "A" + (chemicals + 3)));
		// The interpass pump, automatic as the calculation leaves it, is priced with an efficiency.
		int power = Find(process, "Power");
		Assert.InRange(Number(process, "F" + power), 1, Number(process, "E" + power));
	}

	// Runs the report as the flowsheet's Results command does, naming the file in its save dialog;
	// the template goes where the program looks for it, one folder up from the executable.
	internal static HSSFWorkbook Report()
	{
		// A unique name, so a run never reads an earlier run's report.
		string file = Path.Combine(Path.GetTempPath(), "report-" + Guid.NewGuid() + ".xls");
		// The template folder is Report beside the startup folder's parent. The made flag records
		// whether it was missing, so only a folder created here is removed.
		string folder = Path.Combine(Directory.GetParent(Application.StartupPath).FullName, "Report");
		bool made = !Directory.Exists(folder);
		Directory.CreateDirectory(folder);
		// Overwrites any copy left by a failed run.
		File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "Report", "Report.xls"), Path.Combine(folder, "Report.xls"), true);
		Timer timer = new Timer { Interval = 100 };
		// The save dialog is modal, so StartPoint blocks until it closes; the timer ticks inside
		// that dialog's message loop and drives it.
		timer.Tick += (sender, e) =>
		{
			Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault();
			if (dialog == null)
				return;
			// Stopped before the click, so the dialog is filled only once.
			timer.Stop();
			// The editable combo box is the dialog's file-name field.
			dialog.Controls.OfType<ComboBox>().First(box => box.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
			dialog.Controls.OfType<Button>().First(button => button.Text == "Save").PerformClick();
		};
		timer.Start();
		try
		{
			// A blank 300×200 bitmap is passed as the flowsheet picture.
			using (Bitmap flowsheet = new Bitmap(300, 200))
				new ExcelReport().StartPoint(flowsheet);
		}
		finally
		{
			// Runs even if the report throws, so no template copy is left for the next test.
			timer.Dispose();
			File.Delete(Path.Combine(folder, "Report.xls"));
			if (made)
				Directory.Delete(folder);
		}
		HSSFWorkbook book;
		// The workbook is read fully from the stream before the file is deleted.
		using (FileStream saved = File.OpenRead(file))
			book = new HSSFWorkbook(saved);
		File.Delete(file);
		return book;
	}

	static double Flow(int stream) => UnitHelper.ToExtFlow(StreamsHelper.GetStreamFlow(stream), UnitHelper.FlowUnit);

	static double Pressure(double value) => UnitHelper.ToExtPres(value, UnitHelper.PresUnit);

	static ICell Cell(ISheet sheet, string address)
	{
		// CellReference turns "D14" into zero-based row 13 and column 3.
		var at = new NPOI.SS.Util.CellReference(address);
		return sheet.GetRow(at.Row).GetCell(at.Col);
	}

	static string Text(ISheet sheet, string address) => Cell(sheet, address).StringCellValue;

	static double Number(ISheet sheet, string address) => Cell(sheet, address).NumericCellValue;

	// The row (from 1) of the first cell in column A with this text, at or below a row; -1 if none.
	static int Find(ISheet sheet, string text, int from = 1)
	{
		// Enumerating a sheet yields only rows that exist, and RowNum is zero-based, so adding 1
		// matches the A1-style addresses.
		foreach (IRow row in sheet)
			if (row.RowNum + 1 >= from && row.GetCell(0)?.CellType == CellType.String && row.GetCell(0).StringCellValue == text)
				return row.RowNum + 1;
		return -1;
	}
}
