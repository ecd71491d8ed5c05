/*
 * Fills a Certificate from an Excel sheet and collects a validation record for each invalid cell.
 * Parse reads fixed header cells, then reads item rows from row 9 until a block-12 marker row. If
 * the marker was found, it reads the block-12 fields at fixed offsets below it. PreformParse runs
 * Parse, then checks the country value against a reference lookup. Errors come from the
 * certificate's and items' string indexers, where an empty result means the field is valid.
 */
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using JalvaTor.EAV.action;
using JalvaTor.EAV.models;

namespace JalvaTor.EAV.util.npoi {
    public class ExcelProjectParser {

        /// <summary>
        /// Cell source for every read. Parse points it at the result's sheet before reading.
        /// </summary>
        private AbstractReader reader;
        public ExcelProjectParser(AbstractReader reader) {
            this.reader = reader;
        }

        /// <summary>
        /// Cells are addressed as (row, column), and each error record uses the same coordinates so
        /// it points back to the cell.
        /// </summary>
        private ExcelImportResult Parse(Certificate certificate) {
            var excelImportResult = new ExcelImportResult(0);
            reader.SetSheet(excelImportResult.sheet);
            certificate.Sender = reader.GetString(reader.GetCell(1, 0));
            String error = certificate["Sender"];
            if (!String.IsNullOrEmpty(error)) {
                excelImportResult.addResultRecord(1, 0, error, null, certificate.Sender);
            }

            certificate.Recipient = reader.GetString(reader.GetCell(5, 0));
            error = certificate["Recipient"];
            if (!String.IsNullOrEmpty(error)) {
                excelImportResult.addResultRecord(5, 0, error, null, certificate.Recipient);
            }

            certificate.Transport = reader.GetString(reader.GetCell(7, 0));
            error = certificate["Transport"];
            if (!String.IsNullOrEmpty(error)) {
                excelImportResult.addResultRecord(7, 0, error, null, certificate.Transport);
            }
 
            // Appends to the existing text with a space. Existing "A" and cell "B" give "A B"; an
            // empty existing value gives " B".
            certificate.SupportInfo = certificate.SupportInfo + " " + reader.GetString(reader.GetCell(7, 3));
            error = certificate["SupportInfo"];
            if (!String.IsNullOrEmpty(error)) {
                excelImportResult.addResultRecord(7, 3, error, null, certificate.SupportInfo);
            }


            // The loop ends at the first row whose first cell carries the comment "Grafa12" or
            // reads "12. Certification". Since && binds tighter than ||, either test alone stops
            // it.
            reader.SetCurrentRow(9);
            IComment comment;
            IList<CertificateItem> items = new List<CertificateItem>();
            while (reader.HasNextRow()) {
                IRow row = reader.NextRow();
                ICell firstCell = row.GetCell(0);
                comment = firstCell != null ? firstCell.CellComment : null;
                string orderStr = reader.GetString(row.GetCell(0));
                if (comment != null && !String.IsNullOrEmpty(comment.String.String) && comment.String.String.Equals("Grafa12")
                    || (!String.IsNullOrEmpty(orderStr) && orderStr.Equals("12. Certification"))) {
                    break;
                }
                var item = new CertificateItem {
                    Certificate = certificate,
                    ItemOrder = reader.GetString(row.GetCell(0)),
                    PackageCount = reader.GetString(row.GetCell(1)),
                    Title = reader.GetString(row.GetCell(2)),
                    Origin = reader.GetString(row.GetCell(3)),
                    Quantity = reader.GetString(row.GetCell(4)),
                    Documents = reader.GetString(row.GetCell(5))
                };
                // Rows with no values are skipped without validation, and the loop continues past
                // them.
                if (!item.IsEmpty()) {
                    int rowNum = row.RowNum;
                    error = item["ItemOrder"];
                    if (!String.IsNullOrEmpty(error)) {
                        excelImportResult.addResultRecord(rowNum, 0, error, null, item.ItemOrder);
                    }
                    error = item["PackageCount"];
                    if (!String.IsNullOrEmpty(error)) {
                        excelImportResult.addResultRecord(rowNum, 1, error, null, item.PackageCount);
                    }
                    error = item["Title"];
                    if (!String.IsNullOrEmpty(error)) {
                        excelImportResult.addResultRecord(rowNum, 2, error, null, item.Title);
                    }
                    error = item["Origin"];
                    if (!String.IsNullOrEmpty(error)) {
                        excelImportResult.addResultRecord(rowNum, 3, error, null, item.Origin);
                    }
                    error = item["Quantity"];
                    if (!String.IsNullOrEmpty(error)) {
                        excelImportResult.addResultRecord(rowNum, 4, error, null, item.Quantity);
                    }
                    error = item["Documents"];
                    if (!String.IsNullOrEmpty(error)) {
                        excelImportResult.addResultRecord(rowNum, 5, error, null, item.Documents);
                    }
                    item.rowNumber = rowNum;
                    items.Add(item);

                }
                // The same list is assigned on every pass, so Items stays untouched only when no
                // row was read.
                certificate.Items = items;
            }
            // Steps back one from the reader's current row to test the row last read with the same
            // marker rule. If the rows ran out without a marker, the block-12 fields keep their
            // earlier values.
            int lastI = reader.GetCurrentRowNumber() - 1;
            comment = reader.GetCell(lastI, 0).CellComment;
            if (comment != null && !String.IsNullOrEmpty(comment.String.String) && comment.String.String.Equals("Grafa12")
                || (!String.IsNullOrEmpty(reader.GetString(reader.GetCell(lastI, 0))) && reader.GetString(reader.GetCell(lastI, 0)).Equals("12. Certification"))) {
                excelImportResult.grafa12RowIdx = lastI;
                // All fields sit in column 3 at fixed offsets from the marker. A marker at row 20
                // puts MadeIn at 22, DeclaratorFio at 24, the date at 25 and DeclaratorCity at 26.
                certificate.MadeIn = reader.GetString(reader.GetCell(lastI + 2, 3));
                error = certificate["MadeIn"];
                if (!String.IsNullOrEmpty(error)) {
                    excelImportResult.addResultRecord(lastI + 2, 3, error, null, certificate.MadeIn);
                }
                certificate.DeclaratorFio = reader.GetString(reader.GetCell(lastI + 4, 3));
                error = certificate["DeclaratorFio"];
                if (!String.IsNullOrEmpty(error)) {
                    excelImportResult.addResultRecord(lastI + 4, 3, error, null, certificate.DeclaratorFio);
                }
                // A real date cell is used directly. Otherwise the text is tried with
                // DateTime.TryParse in the current culture. Text that cannot be parsed is recorded
                // as an error, and an empty cell leaves Declaration unchanged.
                DateTime? declarationDate = reader.GetDate(reader.GetCell(lastI + 5, 3));
                if (declarationDate == null) {
                    var maybeDateStr = reader.GetString(reader.GetCell(lastI + 5, 3));
                    if (!String.IsNullOrEmpty(maybeDateStr)) {
                        DateTime outDateTime;
                        if (DateTime.TryParse(maybeDateStr, out outDateTime)) {
                            certificate.Declaration = outDateTime;
                        } else {
                            excelImportResult.addResultRecord(lastI + 5, 3, "Не возможно распознать значение поля графы №12, дату декларации", null, maybeDateStr);
                        }

                    }
                } else {
                    certificate.Declaration = declarationDate.Value;
                }

                certificate.DeclaratorCity = reader.GetString(reader.GetCell(lastI + 6, 3));
                error = certificate["DeclaratorCity"];
                if (!String.IsNullOrEmpty(error)) {
                    excelImportResult.addResultRecord(lastI + 6, 3, error, null, certificate.DeclaratorCity);
                }
            }
            return excelImportResult;
        }

        /// <summary>
        /// Public entry point. A non-empty MadeIn with no code from GetCodeByTitle is recorded two
        /// rows below the marker and then cleared, so an unknown country is not kept.
        /// </summary>
        public ExcelImportResult PreformParse(Certificate certificate) {
            ExcelImportResult result = Parse(certificate);
            if (!String.IsNullOrEmpty(certificate.MadeIn)) {
                var action = new CertificateListAction();
                string madeCode = action.GetCodeByTitle(certificate.MadeIn);
                if (String.IsNullOrEmpty(madeCode)) {
                    result.addResultRecord(result.grafa12RowIdx + 2, 3, "Значение поля графы №13, страна происхождения, отсутсвует в справочнике", null, certificate.MadeIn);
                    certificate.MadeIn = "";
                }
            }
            return result;
        }
    }
}
