// Stands in for the Excel interop assembly (Microsoft.Office.Interop.Excel): only the members the
// 002 export forms call, doing the work on the workbook file with NPOI. No Excel runs here: Save
// writes the file, and making the application visible writes unsaved edits, as Excel would show
// them to the user.
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlCalculation { xlCalculationAutomatic = -4105, xlCalculationManual = -4135, xlCalculationSemiautomatic = 2 }

    public class Application
    {
        private bool _visible;

        public Application()
        {
            Workbooks = new Workbooks(this);
        }

        public Workbooks Workbooks { get; }
        public Workbook ActiveWorkbook { get; internal set; }
        public XlCalculation Calculation { get; set; } = XlCalculation.xlCalculationAutomatic;
        public bool DisplayAlerts { get; set; } = true;

        public bool Visible
        {
            get { return _visible; }
            set
            {
                _visible = value;
                // In this stub, showing the application saves every open workbook that has edits
                // to its file; Excel only shows its window and leaves the edits unsaved.
                if (value)
                    foreach (Workbook workbook in Workbooks.Opened)
                        if (workbook.Dirty)
                            workbook.Save();
            }
        }

        /// <summary>Ends the application: open workbooks are dropped and unsaved edits are lost.</summary>
        public void Quit()
        {
            Workbooks.Opened.Clear();
            ActiveWorkbook = null;
        }
    }

    public class Workbooks
    {
        private readonly Application _application;
        internal readonly List<Workbook> Opened = new List<Workbook>();

        internal Workbooks(Application application)
        {
            _application = application;
        }

        public Workbook Open(object Filename, object UpdateLinks = null, object ReadOnly = null, object Format = null, object Password = null,
            object WriteResPassword = null, object IgnoreReadOnlyRecommended = null, object Origin = null, object Delimiter = null, object Editable = null,
            object Notify = null, object Converter = null, object AddToMru = null, object Local = null, object CorruptLoad = null)
        {
            // Every argument but Filename is ignored here, so ReadOnly, Password and the rest
            // change nothing, unlike Excel.
            Workbook workbook = new Workbook(Convert.ToString(Filename), _application);
            Opened.Add(workbook);
            _application.ActiveWorkbook = workbook;
            return workbook;
        }
    }

    public class Workbook
    {
        private readonly string _path;
        private readonly Application _application;
        internal readonly IWorkbook Book;
        internal bool Dirty;
        private ICellStyle _dateStyle;

        internal ICellStyle DateStyle
        {
            get
            {
                if (_dateStyle == null)
                {
                    _dateStyle = Book.CreateCellStyle();
                    _dateStyle.DataFormat = Book.CreateDataFormat().GetFormat("dd-mmm-yyyy");
                }
                return _dateStyle;
            }
        }

        internal Workbook(string path, Application application)
        {
            _path = path;
            _application = application;
            using (MemoryStream memory = new MemoryStream(File.ReadAllBytes(path)))
                Book = WorkbookFactory.Create(memory);
            Sheets = new Sheets(this);
        }

        public Sheets Sheets { get; }

        public void Save()
        {
            using (FileStream file = new FileStream(_path, FileMode.Create, FileAccess.Write))
                Book.Write(file, false);
            Dirty = false;
        }

        /// <summary>Closes the workbook, saving it first only when SaveChanges is true.</summary>
        public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null)
        {
            // With SaveChanges left out, nothing is saved and nobody is asked; Excel asks whether
            // to save a changed workbook while DisplayAlerts is true.
            if (SaveChanges is bool save && save)
                Save();
            _application.Workbooks.Opened.Remove(this);
            if (_application.ActiveWorkbook == this)
                _application.ActiveWorkbook = null;
        }
    }

    public class Sheets
    {
        private readonly Workbook _workbook;

        internal Sheets(Workbook workbook)
        {
            _workbook = workbook;
        }

        public dynamic this[object Index]
        {
            get
            {
                // Sheets are found by name only: a number such as 1 is looked up as a sheet named
                // "1", where Excel takes it as a 1-based position.
                ISheet sheet = _workbook.Book.GetSheet(Convert.ToString(Index));
                if (sheet == null)
                    throw new ArgumentException("Sheet not found: " + Index);
                return new Worksheet(_workbook, sheet);
            }
        }
    }

    public class _Worksheet
    {
        internal readonly Workbook Workbook;
        internal readonly ISheet Sheet;

        internal _Worksheet(Workbook workbook, ISheet sheet)
        {
            Workbook = workbook;
            Sheet = sheet;
            Range = new RangeAccessor(this);
        }

        /// <summary>Stands in for the indexed property Range[Cell1, Cell2].</summary>
        public RangeAccessor Range { get; }

        public Range get_Range(object Cell1, object Cell2 = null)
        {
            CellReference topLeft = new CellReference(Convert.ToString(Cell1));
            return new Range(this, topLeft.Row, topLeft.Col);
        }

        public void Delete()
        {
            Workbook.Book.RemoveSheetAt(Workbook.Book.GetSheetIndex(Sheet));
            Workbook.Dirty = true;
        }
    }

    public class Worksheet : _Worksheet
    {
        internal Worksheet(Workbook workbook, ISheet sheet) : base(workbook, sheet) { }
    }

    public class RangeAccessor
    {
        private readonly _Worksheet _worksheet;

        internal RangeAccessor(_Worksheet worksheet)
        {
            _worksheet = worksheet;
        }

        public Range this[object Cell1, object Cell2 = null] => _worksheet.get_Range(Cell1, Cell2);
    }

    /// <summary>
    /// Only the top-left cell of a range matters: Cells[r, c] is 1-based from it and may reach
    /// past the range's own bounds.
    /// </summary>
    public class Range
    {
        private readonly _Worksheet _worksheet;
        private readonly int _row;
        private readonly int _column;

        internal Range(_Worksheet worksheet, int row, int column)
        {
            _worksheet = worksheet;
            _row = row;
            _column = column;
        }

        public Range Cells => this;

        public object this[object RowIndex, object ColumnIndex = null]
        {
            // Reading a cell throws in this stub, where Excel returns it as a Range.
            get { throw new NotSupportedException(); }
            set
            {
                int rowIndex = _row + Convert.ToInt32(RowIndex) - 1;
                int columnIndex = _column + Convert.ToInt32(ColumnIndex) - 1;
                IRow row = _worksheet.Sheet.GetRow(rowIndex) ?? _worksheet.Sheet.CreateRow(rowIndex);
                ICell cell = row.GetCell(columnIndex) ?? row.CreateCell(columnIndex);
                if (value == null || value is DBNull)
                    cell.SetBlank();
                else if (value is string text)
                    cell.SetCellValue(text);
                else if (value is DateTime date)
                {
                    cell.SetCellValue(date);
                    cell.CellStyle = _worksheet.Workbook.DateStyle;
                }
                else if (value is bool flag)
                    cell.SetCellValue(flag);
                else
                    cell.SetCellValue(Convert.ToDouble(value));
                _worksheet.Workbook.Dirty = true;
            }
        }
    }
}
