/*
 * Checks the certificate list action's search filters, its paging and file attachment against the
 * test database. Each test saves certificates through the base class, sets a filter through
 * getExpression(name).ExpValue and reads action.List again, which the assertions show to reflect
 * the filters in force at that moment. A filter stays set until the test assigns it again, so each
 * assertion depends on every assignment made before it. The base constructor empties the tables
 * first, so each test starts with no certificates.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JalvaTor.EAV.manager;
using JalvaTor.EAV.models;
using Xunit;

namespace JalvaTor.Tests {

    [Collection("db")]
    public class CertificateSearchTests : CertificateTestBase {

        /// <summary>
        /// Sorts the senders so the assertions do not depend on the order the list comes back in.
        /// </summary>
        private string[] Found() {
            return action.List.Select(c => c.Sender).OrderBy(s => s).ToArray();
        }

        [Fact]
        public void Search_ByReferencePatternDatesExporterAndGoodsTitles() {
            // Two EAV certificates take numbers 100 and 101 with the VN prefix, and the CT-3 one
            // takes 500 with the IR prefix.
            Save(CertificateType.EAV, "Alpha Ltd", "Green tea", "Rice");
            Save(CertificateType.EAV, "Beta Ltd", "Black tea");
            Save(CertificateType.CT_3, "Gamma Ltd", "Rice");

            // As the search dialog writes them.
            action.getExpression("ReferenceNo").ExpValue = "VN" + year + "007%";
            // The trailing % matches both VN numbers and leaves out the IR one.
            Assert.Equal(new[] { "Alpha Ltd", "Beta Ltd" }, Found());
            // Only the second EAV certificate has number 101, so this longer prefix finds only it.
            action.getExpression("ReferenceNo").ExpValue = "VN" + year + "007000101%";
            Assert.Equal(new[] { "Beta Ltd" }, Found());
            action.getExpression("ReferenceNo").ExpValue = "__" + year + "007%";

            // The upper-case text still finds the mixed-case sender, so this match ignores case.
            action.getExpression("Sender").ExpValue = "ALPHA";
            Assert.Equal(new[] { "Alpha Ltd" }, Found());
            // Null clears the sender filter before the title checks.
            action.getExpression("Sender").ExpValue = null;

            // One word matches both titles that contain it, "Green tea" and "Black tea".
            action.getExpression("CertificateItem.Title").ExpValue = new List<string> { "tea" };
            Assert.Equal(new[] { "Alpha Ltd", "Beta Ltd" }, Found());
            // With two words, a certificate must have both among its goods; only the first has
            // both tea and rice.
            action.getExpression("CertificateItem.Title").ExpValue = new List<string> { "tea", "rice" };
            Assert.Equal(new[] { "Alpha Ltd" }, Found());
            // The Or switch makes any one word enough, so the rice-only CT-3 certificate joins the
            // result.
            action.getExpression("CertificateItem.Title.Or").ExpValue = true;
            Assert.Equal(new[] { "Alpha Ltd", "Beta Ltd", "Gamma Ltd" }, Found());
            // The Excel list honours the same filters and returns the same three certificates.
            Assert.Equal(3, action.GetListForExcel().Count);

            // A start date of tomorrow excludes everything created today.
            action.getExpression("CreatedFrom").ExpValue = DateTime.Now.AddDays(1);
            Assert.Empty(Found());
            action.getExpression("CreatedFrom").ExpValue = DateTime.Today;
            // An end one second before today's start leaves an empty range, so nothing is found.
            action.getExpression("CreatedTo").ExpValue = DateTime.Today.AddSeconds(-1);
            Assert.Empty(Found());
        }

        [Fact]
        public void Search_PagesTheCertificatesNewestFirst() {
            // Each certificate's timestamp is rewritten to today plus i minutes, so "Exporter 4"
            // is newest and "Exporter 0" oldest.
            for (int i = 0; i < 5; i++) {
                Certificate certificate = Save(CertificateType.EAV, "Exporter " + i, "Tea");
                using (NHibernate.ISession session = JalvaTor.Framework.connection.SessionManager.OpenSession()) {
                    session.CreateSQLQuery("UPDATE CERTIFICATE SET CREATEDMODIFIED = :at WHERE ID = :id")
                        .SetParameter("at", DateTime.Today.AddMinutes(i)).SetParameter("id", certificate.Id).ExecuteUpdate();
                }
            }
            // Every certificate has a Tea line, so this filter keeps all five while putting a
            // filter in place.
            action.getExpression("CertificateItem.Title").ExpValue = new List<string> { "Tea" };
            action.Scroller.PageSize = 2;
            // The first page holds 2 of the 5, and TotalCount counts every match, not only the
            // current page.
            action.Scroller.Page = 0;
            Assert.Equal(2, action.List.Count);
            Assert.Equal(5, action.Scroller.TotalCount);
            // Pages are numbered from 0: newest first, they are 4,3 | 2,1 | 0, so the third page
            // holds only the oldest.
            action.Scroller.Page = 2;
            Assert.Equal(new[] { "Exporter 0" }, action.List.Select(c => c.Sender).ToArray());
        }

        [Fact]
        public void AttachFile_CopiesItBesideTheProgramAndDetachDeletesIt() {
            Certificate certificate = Save(CertificateType.EAV, "Exporter", "Tea");
            string source = Path.Combine(Path.GetTempPath(), "contract.txt");
            File.WriteAllText(source, "contract");

            // Passing a file name and a source path stores the name and copies the file to
            // documents/<id>_<name> under the program's folder.
            action.SaveCertificateFromEditor(certificate, "contract.txt", source);
            Certificate stored = CertificateManager.Instance.findModelById(certificate.Id);
            Assert.Equal("contract.txt", stored.FileName);
            string copy = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "documents", certificate.Id + "_contract.txt");
            Assert.Equal("contract", File.ReadAllText(copy));

            // An empty second argument leaves the stored file name as it was while the comment is
            // updated.
            CertificateManager.Instance.SetUploadFile("contract.txt", "", "signed copy", stored);
            stored = CertificateManager.Instance.findModelById(certificate.Id);
            Assert.Equal("signed copy", stored.FileComment);
            Assert.Equal("contract.txt", stored.FileName);
            // The contract filter finds the one certificate that has a file.
            action.getExpression("ContractExist").ExpValue = true;
            Assert.Single(action.List);

            // An empty name and path detach the file: the name becomes null and the copy is
            // deleted. With the contract filter still set, the list is then empty.
            action.SaveCertificateFromEditor(stored, "", "");
            Assert.Null(CertificateManager.Instance.findModelById(certificate.Id).FileName);
            Assert.False(File.Exists(copy));
            Assert.Empty(action.List);
        }
    }
}
