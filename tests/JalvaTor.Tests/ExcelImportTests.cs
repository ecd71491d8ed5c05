/*
 * Builds an Excel workbook in the layout the import reads and checks ImportCertificateFromExcel
 * against it, for both xlsx and xls. Workbook writes cells at fixed zero-based positions and saves
 * the file to the temp folder. EditorFormTests uses it too. The import fills the certificate's
 * boxes and goods lines, and records in ExcelImportResult the cells it flagged by row and column.
 * The tests show that the 20001-character title is flagged but still imported, and that an unknown
 * country is flagged and left out of MadeIn while a known one is kept.
 */
using System;
using System.IO;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using JalvaTor.EAV.manager;
using JalvaTor.EAV.models;
using Xunit;

namespace JalvaTor.Tests {

    [Collection("db")]
    public class ExcelImportTests : CertificateTestBase {

        /// <summary>
        /// The project sheet: boxes 1, 2, 8 and the service mark, goods from row 10, the box 12
        /// marker on row 14 with its fields below it.
        /// </summary>
        internal static string Workbook(IWorkbook workbook, string file, string madeIn) {
            ISheet sheet = workbook.CreateSheet("EAV");
            // Puts a string at a zero-based row and column, and reuses the row if it already
            // exists.
            Action<int, int, string> put = (r, c, v) => (sheet.GetRow(r) ?? sheet.CreateRow(r)).CreateCell(c).SetCellValue(v);
            put(1, 0, "Exporter LLC");
            put(5, 0, "Importer JSC");
            put(7, 0, "By truck");
            // This cell comes out as the support info " WO", with a leading space.
            put(7, 3, "WO");
            // Row 9 is the first goods line: number, package count, title, origin, quantity and
            // documents, in column order.
            string[] first = { "1", "10 boxes", "Green tea", "WO", "100 kg", "Invoice 1" };
            for (int c = 0; c < first.Length; c++) put(9, c, first[c]);
            put(11, 0, "2");
            // The second goods line has only its number and a 20001-character title, which the
            // import reports as cell 11:2.
            put(11, 2, new string('x', 20001));
            // The marker row; the import reports its index, 13, as grafa12RowIdx.
            put(13, 0, "12. Certification");
            put(15, 3, madeIn);
            put(17, 3, "Ivanov I.I.");
            // The declaration date is a real date cell with a date format, not text.
            ICell date = sheet.CreateRow(18).CreateCell(3);
            date.SetCellValue(new DateTime(2026, 3, 4));
            ICellStyle style = workbook.CreateCellStyle();
            style.DataFormat = workbook.CreateDataFormat().GetFormat("dd.mm.yyyy");
            date.CellStyle = style;
            put(19, 3, "Minsk");
            // Text below the marker fields; the assertions show it does not become a goods line.
            put(21, 0, "after the marker");
            // Each call writes to the same temp file name and overwrites what was there.
            string path = Path.Combine(Path.GetTempPath(), file);
            using (FileStream stream = File.Create(path)) {
                workbook.Write(stream);
            }
            return path;
        }

        [Fact]
        public void ImportCertificateFromExcel_FillsTheBoxesAndGoodsAndReportsWrongCells() {
            Certificate certificate = action.GetNewModel("VN", CertificateType.EAV);
            certificate = action.ImportCertificateFromExcel(Workbook(new XSSFWorkbook(), "project.xlsx", "ATLANTIS"), certificate);

            Assert.Equal("Exporter LLC", certificate.Sender);
            Assert.Equal("Importer JSC", certificate.Recipient);
            Assert.Equal("By truck", certificate.Transport);
            Assert.Equal(" WO", certificate.SupportInfo);
            Assert.Equal(new[] { "Green tea", new string('x', 20001) }, certificate.Items.Select(i => i.Title).ToArray());
            Assert.Equal(new[] { "10 boxes", "WO", "100 kg", "Invoice 1" }, new[] { certificate.Items[0].PackageCount, certificate.Items[0].Origin, certificate.Items[0].Quantity, certificate.Items[0].Documents });
            Assert.Equal("Ivanov I.I.", certificate.DeclaratorFio);
            Assert.Equal(new DateTime(2026, 3, 4), certificate.Declaration);
            Assert.Equal("Minsk", certificate.DeclaratorCity);
            // An unknown country leaves MadeIn empty and is reported with its text at 15:3.
            Assert.Equal("", certificate.MadeIn);
            Assert.Equal(13, certificate.ExcelImportResult.grafa12RowIdx);
            Assert.Equal(new[] { "11:2", "15:3" }, certificate.ExcelImportResult.records.Select(r => r.Row + ":" + r.Col).ToArray());
            Assert.Equal("ATLANTIS", certificate.ExcelImportResult.records[1].Value);

            // The long title is removed before saving, so only Green tea is stored.
            certificate.Items.RemoveAt(1);
            action.SaveCertificateFromEditor(certificate);
            Assert.Equal(new[] { "Green tea" }, CertificateManager.Instance.findModelById(certificate.Id).Items.Select(i => i.Title).ToArray());
        }

        [Fact]
        public void ImportCertificateFromExcel_ReadsXlsAndKeepsAKnownCountry() {
            // The same layout written by the xls workbook class is read the same way.
            Certificate certificate = action.ImportCertificateFromExcel(Workbook(new HSSFWorkbook(), "project.xls", "viet nam"), action.GetNewModel("VN", CertificateType.EAV));
            Assert.Equal("viet nam", certificate.MadeIn);
            // A known country is not reported, so the only record left is the long title.
            Assert.Single(certificate.ExcelImportResult.records);
        }
    }
}
