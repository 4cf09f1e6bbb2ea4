// Stand-in for the Excel 2000 COM interop namespace Excel9 (Microsoft Excel is not available here):
// only the types and members ExcelReport calls, working on the real .xls file through NPOI (HSSF).
// Rows inserted or deleted move the defined names and formulas below them, as in Excel; a string
// starting with "=" is stored as a formula and a number written as text becomes a number.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using NPOI.HSSF.UserModel;
using NPOI.SS;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Excel9
{
	public enum XlDeleteShiftDirection { xlShiftToLeft = -4159, xlShiftUp = -4162 }
	public enum XlInsertShiftDirection { xlShiftDown = -4121 }
	public enum XlSheetVisibility { xlSheetHidden = 0, xlSheetVeryHidden = 2 }
	public enum XlSearchOrder { xlByRows = 1, xlByColumns = 2 }
	public enum XlLookAt { xlPart = 2 }
	public enum XlPlatform { xlWindows = 2 }
	public enum XlHAlign { xlHAlignLeft = -4131 }

	/// <summary>Excel itself: there is no window to show, the saved file is opened by the shell.</summary>
	public class ApplicationClass
	{
		public bool Interactive { set { } }
		public bool Visible { set { } }
		public Workbooks Workbooks { get; } = new Workbooks();
		public Workbook ActiveWorkbook => Workbooks.Active;
		public void Quit() { }
	}

	public class Workbooks
	{
		internal Workbook Active;

		public Workbook Open(object Filename, object UpdateLinks, object ReadOnly, object Format, object Password, object WriteResPassword,
			object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable, object Notify, object Converter, object AddToMru)
		{
			return Active = new Workbook((string)Filename);
		}
	}

	public class Workbook
	{
		private readonly string path;
		internal readonly HSSFWorkbook Book;
		internal readonly Dictionary<string, ICellStyle> Styles = new Dictionary<string, ICellStyle>();

		internal Workbook(string path)
		{
			this.path = path;
			Book = new HSSFWorkbook(new MemoryStream(File.ReadAllBytes(path)));
			Sheets = new Sheets(this);
		}

		public Sheets Sheets { get; }
		public Sheets Worksheets => Sheets;

		/// <summary>Saves in place with the formulas' values, opening on a visible sheet.</summary>
		public void Save()
		{
			int active = Book.ActiveSheetIndex;
			if (Book.IsSheetHidden(active) || Book.IsSheetVeryHidden(active))
				active = Enumerable.Range(0, Book.NumberOfSheets).First(i => !Book.IsSheetHidden(i) && !Book.IsSheetVeryHidden(i));
			Book.SetActiveSheet(active);
			Book.SetSelectedTab(active);
			Book.FirstVisibleTab = active;
			HSSFFormulaEvaluator.EvaluateAllFormulaCells(Book);
			using (FileStream file = File.Create(path))
				Book.Write(file);
		}
	}

	public class Sheets
	{
		private readonly Workbook book;

		internal Sheets(Workbook book)
		{
			this.book = book;
		}

		public int Count => book.Book.NumberOfSheets;

		/// <summary>A sheet by name, or by number from 1.</summary>
		public object this[object Index]
		{
			get
			{
				ISheet sheet = Index is string name ? book.Book.GetSheet(name) : book.Book.GetSheetAt(Convert.ToInt32(Index) - 1);
				if (sheet == null)
					throw new ArgumentException("The workbook has no sheet " + Index);
				return new Worksheet(book, sheet);
			}
		}
	}

	public class _Worksheet
	{
		internal const int MaxRow = 65535, MaxColumn = 255;
		internal readonly Workbook Book;
		internal readonly ISheet Sheet;

		internal _Worksheet(Workbook book, ISheet sheet)
		{
			Book = book;
			Sheet = sheet;
		}

		public Range Cells => new Range(this, 0, 0, MaxRow, MaxColumn);

		internal int Index => Book.Book.GetSheetIndex(Sheet);

		// The defined names that refer to cells of this sheet.
		internal IEnumerable<(IName Name, AreaReference Area)> Names()
		{
			foreach (IName defined in Book.Book.GetAllNames())
				if (!defined.RefersToFormula.Contains("#REF") && defined.SheetName == Sheet.SheetName)
					yield return (defined, new AreaReference(defined.RefersToFormula, SpreadsheetVersion.EXCEL97));
		}

		// The last row that holds cells or a defined name: the rows below it are empty.
		internal int LastUsedRow()
		{
			return Names().Select(defined => defined.Area.LastCell.Row).Concat(new[] { Sheet.LastRowNum }).Max();
		}

		internal ICell Cell(int row, int column)
		{
			IRow r = Sheet.GetRow(row) ?? Sheet.CreateRow(row);
			return r.GetCell(column) ?? r.CreateCell(column);
		}
	}

	public class Worksheet : _Worksheet
	{
		internal Worksheet(Workbook book, ISheet sheet) : base(book, sheet)
		{
		}

		public XlSheetVisibility Visible
		{
			set { Book.Book.SetSheetHidden(Index, value == XlSheetVisibility.xlSheetHidden ? SheetState.Hidden : SheetState.VeryHidden); }
		}

		public string Name
		{
			set { Book.Book.SetSheetName(Index, value); }
		}

		public void Activate()
		{
			Book.Book.SetActiveSheet(Index);
			Book.Book.SetSelectedTab(Index);
		}

		/// <summary>The rectangle covering two cells or two defined names.</summary>
		public Range get_Range(object Cell1, object Cell2)
		{
			Range a = Cell1 as Range ?? Named((string)Cell1), b = Cell2 as Range ?? Named((string)Cell2);
			return new Range(this, Math.Min(a.FirstRow, b.FirstRow), Math.Min(a.FirstColumn, b.FirstColumn),
				Math.Max(a.LastRow, b.LastRow), Math.Max(a.LastColumn, b.LastColumn));
		}

		/// <summary>Puts the picture on the clipboard at the destination cell.</summary>
		public void Paste(object Destination, object Link)
		{
			Image image = System.Windows.Forms.Clipboard.GetImage();
			if (image == null)
				return;
			MemoryStream png = new MemoryStream();
			image.Save(png, ImageFormat.Png);
			Range at = (Range)Destination;
			int picture = Book.Book.AddPicture(png.ToArray(), PictureType.PNG);
			HSSFClientAnchor anchor = new HSSFClientAnchor(0, 0, 0, 0, at.FirstColumn, at.FirstRow, at.FirstColumn, at.FirstRow);
			((HSSFPatriarch)Sheet.CreateDrawingPatriarch()).CreatePicture(anchor, picture).Resize();
		}

		private Range Named(string name)
		{
			foreach ((IName defined, AreaReference area) in Names())
				if (defined.NameName.Equals(name, StringComparison.OrdinalIgnoreCase))
					return new Range(this, area.FirstCell.Row, area.FirstCell.Col, area.LastCell.Row, area.LastCell.Col);
			throw new ArgumentException("The sheet " + Sheet.SheetName + " has no range named " + name);
		}
	}

	/// <summary>A rectangle of cells of one sheet; rows and columns are counted from 0 inside.</summary>
	public class Range
	{
		private readonly _Worksheet ws;
		internal readonly int FirstRow, FirstColumn, LastRow, LastColumn;

		internal Range(_Worksheet ws, int firstRow, int firstColumn, int lastRow, int lastColumn)
		{
			this.ws = ws;
			FirstRow = firstRow;
			FirstColumn = firstColumn;
			LastRow = lastRow;
			LastColumn = lastColumn;
		}

		/// <summary>The cell at a row and column counted from 1 within this range.</summary>
		public object this[object RowIndex, object ColumnIndex]
		{
			get
			{
				int row = FirstRow + Convert.ToInt32(RowIndex) - 1, column = FirstColumn + Convert.ToInt32(ColumnIndex) - 1;
				return new Range(ws, row, column, row, column);
			}
			set { ((Range)this[RowIndex, ColumnIndex]).Value = value; }
		}

		public int Row => FirstRow + 1;
		public int Column => FirstColumn + 1;
		public Range Cells => this;
		public Range EntireRow => new Range(ws, FirstRow, 0, LastRow, _Worksheet.MaxColumn);
		public Font Font => new Font(this);
		public Interior Interior => new Interior(this);

		public object Value2
		{
			set { Value = value; }
		}

		public object Value
		{
			set
			{
				for (int r = FirstRow; r <= LastRow; r++)
					for (int c = FirstColumn; c <= LastColumn; c++)
						Write(ws.Cell(r, c), value);
			}
		}

		/// <summary>Names the range for the whole workbook.</summary>
		public string Name
		{
			set
			{
				IName defined = ws.Book.Book.GetName(value) ?? ws.Book.Book.CreateName();
				defined.NameName = value;
				defined.RefersToFormula = new CellRangeAddress(FirstRow, LastRow, FirstColumn, LastColumn).FormatAsString(ws.Sheet.SheetName, true);
			}
		}

		public bool MergeCells
		{
			set
			{
				if (value)
					ws.Sheet.AddMergedRegion(new CellRangeAddress(FirstRow, LastRow, FirstColumn, LastColumn));
			}
		}

		public object RowHeight
		{
			set
			{
				for (int r = FirstRow; r <= LastRow; r++)
					(ws.Sheet.GetRow(r) ?? ws.Sheet.CreateRow(r)).HeightInPoints = Convert.ToSingle(value);
			}
		}

		/// <summary>An XlHAlign value or the old codes 1 general, 2 left, 3 centre, 4 right.</summary>
		public object HorizontalAlignment
		{
			set
			{
				int code = Convert.ToInt32(value);
				HorizontalAlignment alignment = code == 2 || code == (int)XlHAlign.xlHAlignLeft ? NPOI.SS.UserModel.HorizontalAlignment.Left
					: code == 3 ? NPOI.SS.UserModel.HorizontalAlignment.Center : code == 4 ? NPOI.SS.UserModel.HorizontalAlignment.Right
					: NPOI.SS.UserModel.HorizontalAlignment.General;
				Restyle("h" + alignment, style => style.Alignment = alignment);
			}
		}

		/// <summary>The old codes 1 top, 2 centre, 3 bottom, 4 justify.</summary>
		public object VerticalAlignment
		{
			set
			{
				VerticalAlignment alignment = new[] { NPOI.SS.UserModel.VerticalAlignment.Top, NPOI.SS.UserModel.VerticalAlignment.Center,
					NPOI.SS.UserModel.VerticalAlignment.Bottom, NPOI.SS.UserModel.VerticalAlignment.Justify }[Convert.ToInt32(value) - 1];
				Restyle("v" + alignment, style => style.VerticalAlignment = alignment);
			}
		}

		public string NumberFormat
		{
			set { Restyle("n" + value, style => style.DataFormat = ws.Book.Book.CreateDataFormat().GetFormat(value)); }
		}

		/// <summary>Opens blank rows above this range's rows; the rows below move down.</summary>
		public object Insert(object Shift = null)
		{
			int count = LastRow - FirstRow + 1, last = ws.LastUsedRow();
			if (FirstRow <= last)
				ws.Sheet.ShiftRows(FirstRow, last, count);
			return true;
		}

		/// <summary>Removes this range's rows (rows below move up) or its cells (cells to the right move left).</summary>
		public object Delete(XlDeleteShiftDirection Shift)
		{
			if (Shift == XlDeleteShiftDirection.xlShiftToLeft)
			{
				ShiftLeft();
				return true;
			}
			// The rows moved up cover all the deleted ones, so the names there become #REF!.
			int count = LastRow - FirstRow + 1;
			ws.Sheet.ShiftRows(LastRow + 1, Math.Max(ws.LastUsedRow(), LastRow + count), -count);
			return true;
		}

		/// <summary>Copies values and formats to the destination cell's position.</summary>
		public object Copy(object Destination)
		{
			Range to = (Range)Destination;
			for (int r = FirstRow; r <= LastRow; r++)
			{
				IRow row = ws.Sheet.GetRow(r);
				if (row == null)
					continue;
				for (int c = FirstColumn; c <= LastColumn; c++)
					if (row.GetCell(c) != null)
						CopyCell(row.GetCell(c), ws.Cell(to.FirstRow + r - FirstRow, to.FirstColumn + c - FirstColumn));
			}
			return true;
		}

		/// <summary>Replaces text in every text cell of the range.</summary>
		public bool Replace(object What, object Replacement, object LookAt, object SearchOrder, object MatchCase, object MatchByte)
		{
			RegexOptions options = Convert.ToBoolean(MatchCase) ? RegexOptions.None : RegexOptions.IgnoreCase;
			foreach (IRow row in ws.Sheet)
				foreach (ICell cell in row)
					if (cell.CellType == CellType.String && Within(cell))
						cell.SetCellValue(Regex.Replace(cell.StringCellValue, Regex.Escape((string)What), ((string)Replacement).Replace("$", "$$"), options));
			return true;
		}

		internal void Restyle(string change, Action<ICellStyle> apply)
		{
			for (int r = FirstRow; r <= LastRow; r++)
				for (int c = FirstColumn; c <= LastColumn; c++)
				{
					ICell cell = ws.Cell(r, c);
					string key = cell.CellStyle.Index + change;
					if (!ws.Book.Styles.TryGetValue(key, out ICellStyle style))
					{
						style = ws.Book.Book.CreateCellStyle();
						style.CloneStyleFrom(cell.CellStyle);
						apply(style);
						ws.Book.Styles[key] = style;
					}
					cell.CellStyle = style;
				}
		}

		internal IWorkbook Workbook => ws.Book.Book;

		private bool Within(ICell cell)
		{
			return cell.RowIndex >= FirstRow && cell.RowIndex <= LastRow && cell.ColumnIndex >= FirstColumn && cell.ColumnIndex <= LastColumn;
		}

		// Cells right of the range move left over it, in its rows; so do the names there.
		private void ShiftLeft()
		{
			int width = LastColumn - FirstColumn + 1;
			for (int r = FirstRow; r <= LastRow; r++)
			{
				IRow row = ws.Sheet.GetRow(r);
				if (row == null)
					continue;
				for (int c = FirstColumn; c < row.LastCellNum; c++)
				{
					ICell from = row.GetCell(c + width);
					if (row.GetCell(c) != null)
						row.RemoveCell(row.GetCell(c));
					if (from != null)
					{
						CopyCell(from, row.CreateCell(c));
						row.RemoveCell(from);
					}
				}
			}
			foreach ((IName defined, AreaReference area) in ws.Names().ToList())
				if (area.FirstCell.Row >= FirstRow && area.LastCell.Row <= LastRow && area.FirstCell.Col > LastColumn)
					defined.RefersToFormula = new CellRangeAddress(area.FirstCell.Row, area.LastCell.Row, area.FirstCell.Col - width,
						area.LastCell.Col - width).FormatAsString(ws.Sheet.SheetName, true);
		}

		private static void CopyCell(ICell from, ICell to)
		{
			to.CellStyle = from.CellStyle;
			switch (from.CellType)
			{
				case CellType.String: to.SetCellValue(from.StringCellValue); break;
				case CellType.Numeric: to.SetCellValue(from.NumericCellValue); break;
				case CellType.Boolean: to.SetCellValue(from.BooleanCellValue); break;
				case CellType.Formula: to.SetCellFormula(from.CellFormula); break;
				default: to.SetBlank(); break;
			}
		}

		// As Excel takes a value: "=..." is a formula, an empty text or null clears the cell, a
		// number written as text is a number.
		private static void Write(ICell cell, object value)
		{
			string text = value as string;
			if (value == null || value is DBNull || text == "")
				cell.SetBlank();
			else if (text != null && text.StartsWith("="))
				cell.SetCellFormula(text.Substring(1));
			else if (text != null && double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double number)
				&& !double.IsNaN(number) && !double.IsInfinity(number))
				cell.SetCellValue(number);
			else if (text != null)
				cell.SetCellValue(text);
			else if (value is bool flag)
				cell.SetCellValue(flag);
			else
				cell.SetCellValue(Convert.ToDouble(value, CultureInfo.InvariantCulture));
		}
	}

	public class Font
	{
		private readonly Range range;

		internal Font(Range range)
		{
			this.range = range;
		}

		public bool Bold
		{
			set
			{
				range.Restyle("b" + value, style =>
				{
					IFont font = style.GetFont(range.Workbook);
					IFont bold = range.Workbook.FindFont(value, font.Color, (short)font.FontHeight, font.FontName, font.IsItalic, font.IsStrikeout, font.TypeOffset, font.Underline);
					if (bold == null)
					{
						bold = range.Workbook.CreateFont();
						bold.FontName = font.FontName;
						bold.FontHeight = font.FontHeight;
						bold.Color = font.Color;
						bold.IsBold = value;
					}
					style.SetFont(bold);
				});
			}
		}
	}

	public class Interior
	{
		private readonly Range range;

		internal Interior(Range range)
		{
			this.range = range;
		}

		/// <summary>Excel's colour number n is the palette's colour n + 7.</summary>
		public int ColorIndex
		{
			set
			{
				range.Restyle("c" + value, style =>
				{
					style.FillForegroundColor = (short)(value + 7);
					style.FillPattern = FillPattern.SolidForeground;
				});
			}
		}
	}
}
