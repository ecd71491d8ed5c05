using System;
using System.Collections.Generic;

namespace JalvaTor.EAV.util.npoi {

    /// <summary>
    /// What an Excel import found wrong: one record per cell, with the message and the value read.
    /// </summary>
    public class ExcelImportResult {

        public class Record {
            public int Row { get; set; }
            public int Col { get; set; }
            public string Message { get; set; }
            public Exception Exception { get; set; }
            public string Value { get; set; }
        }

        public int sheet;

        /// <summary>
        /// The row of the box 12 marker, -1 when the sheet has none.
        /// </summary>
        public int grafa12RowIdx = -1;

        public IList<Record> records = new List<Record>();

        public ExcelImportResult(int sheet) {
            this.sheet = sheet;
        }

        public void addResultRecord(int row, int col, string message, Exception exception, string value) {
            records.Add(new Record { Row = row, Col = col, Message = message, Exception = exception, Value = value });
        }
    }
}
