/*
 * Reads an .xlsx or .xls workbook row by row through NPOI. Create picks the workbook class by the
 * file's extension, and the constructor starts on sheet 0. A row cursor then moves through NextRow
 * while HasNextRow holds, and cells are read as displayed text or as dates.
 */
using System;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using JalvaTor.Framework.exception;

namespace JalvaTor.EAV.util.npoi {

    /// <summary>
    /// Reads the cells of a workbook sheet by sheet and row by row; .xlsx and .xls.
    /// </summary>
    public abstract class AbstractReader {

        private readonly IWorkbook workbook;
        private readonly DataFormatter formatter = new DataFormatter();
        private readonly IFormulaEvaluator evaluator;
        private ISheet sheet;
        private int currentRow;

        protected AbstractReader(IWorkbook workbook) {
            this.workbook = workbook;
            // The evaluator lets GetString show a formula's result instead of its text.
            this.evaluator = workbook.GetCreationHelper().CreateFormulaEvaluator();
            SetSheet(0);
        }

        public static AbstractReader Create(FileInfo file) {
            using (FileStream stream = file.OpenRead()) {
                // The extension test ignores case, so "A.XLSX" opens as .xlsx, and any other
                // extension throws before a reader exists.
                switch (file.Extension.ToLowerInvariant()) {
                    case ".xlsx":
                        return new WorkbookReader(new XSSFWorkbook(stream));
                    case ".xls":
                        return new WorkbookReader(new HSSFWorkbook(stream));
                    default:
                        throw new AppException("error_import_unknown_format");
                }
            }
        }

        public void SetSheet(int index) {
            sheet = workbook.GetSheetAt(index);
            currentRow = 0;
        }

        /// <summary>
        /// Never null: a missing row or cell comes back blank.
        /// </summary>
        public ICell GetCell(int row, int col) {
            // A missing row is created in the sheet, so reading a cell below the last row raises
            // LastRowNum, which HasNextRow compares against.
            IRow r = sheet.GetRow(row) ?? sheet.CreateRow(row);
            return r.GetCell(col, MissingCellPolicy.CREATE_NULL_AS_BLANK);
        }

        /// <summary>
        /// The cell's text as Excel shows it, trimmed; null for a missing or blank cell.
        /// </summary>
        public string GetString(ICell cell) {
            if (cell == null) {
                return null;
            }
            string value = formatter.FormatCellValue(cell, evaluator).Trim();
            return value.Length == 0 ? null : value;
        }

        /// <summary>
        /// Null unless the cell holds a date.
        /// </summary>
        public DateTime? GetDate(ICell cell) {
            if (cell != null && cell.CellType == CellType.Numeric && DateUtil.IsCellDateFormatted(cell)) {
                return cell.DateCellValue;
            }
            return null;
        }

        public void SetCurrentRow(int row) {
            currentRow = row;
        }

        public bool HasNextRow() {
            // LastRowNum is the 0-based index of the last row, hence <=: rows 0-4 give true for
            // currentRow 0 through 4.
            return currentRow <= sheet.LastRowNum;
        }

        public IRow NextRow() {
            // Gaps come back as new empty rows, so callers see every index in order.
            IRow row = sheet.GetRow(currentRow) ?? sheet.CreateRow(currentRow);
            currentRow++;
            return row;
        }

        public int GetCurrentRowNumber() {
            return currentRow;
        }

        private class WorkbookReader : AbstractReader {
            public WorkbookReader(IWorkbook workbook) : base(workbook) { }
        }
    }
}
