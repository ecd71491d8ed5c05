/*
 * Tests the certificate-side reference managers, contragent command, counts, statistics, sync
 * flags and replacement against the database. The class inherits arm, action and Save from
 * CertificateTestBase, and each test adds its own certificates through Save and, where needed,
 * issues one through action.DoAction. The manager is a shared singleton, so state it keeps in
 * memory outlives a single test. The reference test writes a file, loads it, and in finally puts
 * back the embedded reference so other tests still see the original entries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JalvaTor.EAV.command;
using JalvaTor.EAV.manager;
using JalvaTor.EAV.models;
using JalvaTor.Framework.connection;
using JalvaTor.Framework.events.InternetSyncEventArgs;
using JalvaTor.Framework.exception;
using Xunit;

namespace JalvaTor.Tests {

    [Collection("db")]
    public class ManagerTests : CertificateTestBase {

        private readonly CertificateManager manager = CertificateManager.Instance;

        [Fact]
        public void References_AnswerByCodeAndTitleAndRefreshFromAReceivedFile() {
            CodAManager countries = new CodAManager();
            // Lookups by code return the entry, or null for an unknown code.
            Assert.Equal("VIET NAM", countries.GetAcodByCode("VN").Title);
            Assert.Null(countries.GetAcodByCode("XX"));
            // Title lookup ignores case: a lower-case title still finds "IR".
            Assert.Equal("IR", countries.GetCodeByTitle("iran (islamic republic of)"));
            Assert.Null(countries.GetCodeByTitle("ATLANTIS"));
            // The mask matches part of a title; "russ" finds exactly one country.
            Assert.Equal(new[] { "RUSSIAN FEDERATION" }, countries.GetAcodByTitleMask("russ").Select(a => a.Title).ToArray());
            Assert.True(new CodFManager().IsElementByTitleExists("WO", 2));
            // The same title answers differently depending on the second argument.
            Assert.False(new CodFManager().IsElementByTitleExists("WO", 0));
            Assert.True(new CodEManager().IsElementByTitleExists("BOX"));

            string file = Path.Combine(Path.GetTempPath(), "Ecod.xml");
            // The received file holds one entry, CRATE with code 9.
            File.WriteAllText(file, "<data><Ecod><Code>9</Code><Title>CRATE</Title></Ecod></data>");
            try {
                new CodEManager().UpdateReference(arm, new ReferenceFileRecieveEventArgs(file));
                // Loading a received file replaces the whole reference: BOX is gone, not merely
                // joined by CRATE.
                Assert.False(new CodEManager().IsElementByTitleExists("BOX"));
                Assert.True(new CodEManager().IsElementByTitleExists("CRATE"));
            }
            finally {
                new CodEManager().ClearReference();
                // Cleared first, then refilled from the embedded Ecod.xml, so later tests find BOX
                // again.
                SessionManager.LoadWhenEmpty(typeof(Ecod), typeof(Ecod).Assembly.GetManifestResourceStream("JalvaTor.EAV.data.Ecod.xml"));
            }
        }

        [Fact]
        public void Contragents_AreAddedOncePerTitleAndType() {
            new InsertNewContragentCommand("Exporter LLC", 0).Execute();
            // The same title and type twice is refused; the same title with another type is
            // accepted on the next line.
            Assert.Throws<AppAddNewReferenceElement>(() => new InsertNewContragentCommand("Exporter LLC", 0).Execute());
            new InsertNewContragentCommand("Exporter LLC", 1).Execute();

            Save(CertificateType.EAV, "Exporter LLC", "Tea");
            Save(CertificateType.EAV, "New Exporter", "Tea");
            ContragentManager contragents = new ContragentManager();
            contragents.FillContragentList();
            // Saving certificates also stores their parties; FillContragentList rereads them, and
            // "New Exporter" shows up as type 0.
            Assert.True(contragents.IsElementByTitleExists("New Exporter", 0));
            // "Importer Co" is never inserted directly here; it appears after the saves above, as
            // type 1 and not type 0.
            Assert.True(contragents.IsElementByTitleExists("Importer Co", 1));
            Assert.False(contragents.IsElementByTitleExists("Importer Co", 0));
        }

        [Fact]
        public void Counts_StatisticsAndSyncFollowTheStoredCertificates() {
            Certificate issued = Save(CertificateType.EAV, "Alpha", "Green tea");
            action.DoAction(issued, (int)CertificateStatus.Issued, "Petrov", arm);
            Save(CertificateType.EAV, "Beta", "Rice");
            Save(CertificateType.CT_3, "Alpha", "Rice");

            // Of the three certificates, the two not issued are still NotSigned.
            Assert.Equal(2, manager.GetCountCertificatesByStatus(arm, CertificateStatus.NotSigned));
            // Each row pairs a status with its certificate count.
            Assert.Equal(new[] { "12:2", "13:1" }, manager.GetCertificatesStatusCount(arm).Select(r => r[0] + ":" + r[1]).ToArray());
            // Goods containing "rice" and a party matching "alp" leave one certificate, the CT_3
            // one for Alpha, which is NotSigned.
            CertificateStat stat = manager.GetCertificateStat(arm, true, new List<string> { "rice" }, new List<string> { "alp" }, DateTime.Today, DateTime.Now.AddMinutes(1));
            Assert.Equal(1, stat.Count);
            Assert.Equal(1, stat.StatusCount[CertificateStatus.NotSigned]);
            // The goods list matches any of its entries: "rice" or "tea" covers "Green tea" and
            // both "Rice" certificates.
            Assert.Equal(3, manager.GetCertificateStat(arm, false, new List<string> { "rice", "tea" }, null, DateTime.Today, DateTime.Now.AddMinutes(1)).Count);

            Assert.Equal(3, manager.GetUnsyncCount(arm));
            // Only one of the three unsynced certificates is listed for posting.
            Assert.Single(manager.GetListForPost(arm));
            // The certificate is reread by Id before being marked synced, so the stored record is
            // the one updated.
            manager.UpdateSyncCertificate(manager.findModelById(issued.Id));
            Assert.Equal(2, manager.GetUnsyncCount(arm));
            Assert.DoesNotContain(issued.ReferenceNo, manager.GetUnsyncCertificatesToString(arm).ToString());
            // The reset makes every certificate unsynced again, restoring the count to 3.
            manager.ResetCertSyncStatus();
            Assert.True(manager.IsExistsUnsync(arm));
            Assert.Equal(3, manager.GetUnsyncCount(arm));

            manager.FillSearchCertificate(manager.GetListForUploadInFile(arm));
            // Filling the search table copies the goods text of each certificate under the same
            // Id.
            Assert.Equal("Green tea", CertificateSearchManager.Instance.findModelById(issued.Id).Goods);
        }

        [Fact]
        public void Replacement_IsOnlyForAnIssuedCertificateAndMarksIt() {
            Certificate original = Save(CertificateType.EAV, "Alpha", "Tea");
            // A certificate that is not issued cannot be replaced.
            Assert.Throws<AppValidateException>(() => manager.GetReplaceByCertificate(original.Id, "VIET NAM", "Replaces"));
            action.DoAction(original, (int)CertificateStatus.Issued, "Petrov", arm);

            Certificate replacement = manager.GetReplaceByCertificate(original.Id, "VIET NAM", "Replaces");
            // The replacement takes a fresh reference number from the action before it is stored.
            replacement.ReferenceNo = action.GetNewModel("VN", CertificateType.EAV).ReferenceNo;
            manager.CreateReplaceBy(replacement, arm);
            Assert.Equal(replacement.ReferenceNo, manager.findModelById(original.Id).ReplacedBy);
            // The original is marked with the replacement's number, and the replacement's note is
            // the given text followed by the original's number.
            Assert.Equal("Replaces " + original.ReferenceNo, manager.GetCertificateByRefNo(replacement.ReferenceNo).SupportInfo);
            // A certificate that is already replaced fails the replace check.
            Assert.Throws<AppValidateException>(() => manager.CheckForReplace(manager.findModelById(original.Id)));

            // Deleting everything created before a minute from now removes all certificates of the
            // arm.
            manager.DeleteCertificates(arm, DateTime.Now.AddMinutes(1));
            Assert.Empty(manager.GetListForUploadInFile(arm));
        }
    }
}
