/*
 * Exercises the certificate list action and CertificateManager against the test database. It
 * covers how new certificates get reference and blank numbers, copying from a template, saving
 * edited goods lines, the status changes DoAction allows or refuses, uniqueness checks,
 * duplicates, and the list's date and type filters. Results are read back with Stored, which loads
 * the certificate again by Id, so each check sees what was written rather than the object in hand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using JalvaTor.EAV.manager;
using JalvaTor.EAV.models;
using JalvaTor.EAV.util.helper;
using JalvaTor.Framework.connection;
using JalvaTor.Framework.exception;
using JalvaTor.Framework.manager;
using JalvaTor.Framework.util;
using Xunit;

namespace JalvaTor.Tests {

    [Collection("db")]
    public class CertificateListActionTests : CertificateTestBase {

        private static Certificate Stored(Certificate certificate) {
            return CertificateManager.Instance.findModelById(certificate.Id);
        }

        [Fact]
        public void GetNewModel_NumbersEavAndCt3FromTheirRanges() {
            // With ReferBlankNr on and the last EAV blank at 41, the new EAV blank is expected to
            // be 41 + 1 = 42.
            arm.ArmSettings.SetBool("ReferBlankNr", true);
            arm.ArmSettings.SetInt("Eav_LastBlankNr", 41);
            Certificate eav = action.GetNewModel("VN", CertificateType.EAV);
            Assert.Equal("VN" + year + "007000100", eav.ReferenceNo);
            Assert.Equal(42, eav.BlankNo);
            Assert.Equal((int)CertificateStatus.NotSigned, eav.Status);
            Assert.Equal("RUSSIAN FEDERATION", eav.MadeIn);
            Assert.Equal("VIET NAM", eav.ForCountry);
            Assert.Equal("expert", eav.Expert);

            Save(CertificateType.EAV, "Exporter", "Goods");
            // Once one EAV certificate with 100 is saved, the next EAV reference ends in 101. CT_3
            // numbers under IR start at 500, and their blanks start at 1.
            Assert.Equal("VN" + year + "007000101", action.GetNewModel("VN", CertificateType.EAV).ReferenceNo);
            Certificate ct3 = action.GetNewModel("IR", CertificateType.CT_3);
            Assert.Equal("IR" + year + "007000500", ct3.ReferenceNo);
            Assert.Equal(1, ct3.BlankNo);

            // With 100 already taken, a range end of 100 leaves no free EAV number, so GetNewModel
            // must throw rather than hand out 101.
            ArmSettingsHelper.Eav_ReferenceNrEnd = 100;
            Assert.Throws<ReferenceNrGenerateException>(() => action.GetNewModel("VN", CertificateType.EAV));
        }

        [Fact]
        public void GetNewModelByTemplate_CopiesTheGoodsUnderANewNumber() {
            Certificate template = Save(CertificateType.CT_3, "Exporter", "Tea", "Rice");
            // ForCountry is changed and saved, so the copy's different expected country shows it
            // is not taken from the template.
            template.ForCountry = "PERSIA";
            action.SaveCertificateFromEditor(template);
            Certificate copy = action.GetNewModelByTemplate(template.Id);
            Assert.Equal("IRAN (ISLAMIC REPUBLIC OF)", copy.ForCountry);
            Assert.Equal(0, copy.Id);
            // The template took 500, so the unsaved copy (Id 0) gets the next CT_3 number, 501.
            Assert.Equal("IR" + year + "007000501", copy.ReferenceNo);
            Assert.Equal(new[] { "Tea", "Rice" }, copy.Items.Select(i => i.Title).ToArray());
            Assert.All(copy.Items, i => Assert.Same(copy, i.Certificate));
            // An Id with no stored certificate is expected to give null.
            Assert.Null(action.GetNewModelByTemplate(template.Id + 100));
        }

        [Fact]
        public void SaveCertificateFromEditor_StoresNewAndEditedGoodsLines() {
            Certificate certificate = Save(CertificateType.EAV, "Exporter", "Tea", "Rice", "Coffee");
            Certificate stored = Stored(certificate);
            Assert.Equal(new[] { "Tea", "Rice", "Coffee" }, stored.Items.Select(i => i.Title).ToArray());
            Assert.True(stored.Created > DateTime.Now.AddMinutes(-1));

            // Worked through: Tea, Rice, Coffee loses index 1 (Rice), gains Sugar at index 0, and
            // index 2 (Coffee) is renamed, giving Sugar, Tea, Cocoa.
            stored.RemoveCertificateItem(1);
            stored.InsertCertificateItem(0).Title = "Sugar";
            stored.Items[2].Title = "Cocoa";
            stored.Sender = "Exporter 2";
            action.SaveCertificateFromEditor(stored);
            Certificate edited = Stored(certificate);
            Assert.Equal(new[] { "Sugar", "Tea", "Cocoa" }, edited.Items.Select(i => i.Title).ToArray());
            Assert.Equal("Exporter 2", edited.Sender);
            Assert.NotNull(edited.Modified);

            // An Excel import replaces the whole list; the old lines go.
            edited.Items = new List<CertificateItem> { new CertificateItem { Title = "Salt" } };
            action.SaveCertificateFromEditor(edited);
            // Saving the replaced list twice must not store Salt twice. RowCount covers every
            // CertificateItem row, so it also relies on no other certificate's lines being in the
            // table.
            action.SaveCertificateFromEditor(edited);
            Assert.Equal(new[] { "Salt" }, Stored(certificate).Items.Select(i => i.Title).ToArray());
            using (ISession session = SessionManager.OpenSession()) {
                Assert.Equal(1, session.QueryOver<CertificateItem>().RowCount());
            }
        }

        [Fact]
        public void DoAction_ChangesTheStatusAlongTheWorkflow() {
            Certificate certificate = Save(CertificateType.EAV, "Exporter", "Tea");
            // NotSigned to Issued is allowed and records the expert as IssueExpert.
            Certificate issued = action.DoAction(certificate, (int)CertificateStatus.Issued, "Petrov", arm);
            Assert.Equal(CertificateStatus.Issued, Stored(certificate).CertificateStatus);
            Assert.Equal("Petrov", Stored(certificate).IssueExpert);

            // From Issued, IssuedReturn is refused while Canceled is allowed and records
            // ModifierExpert.
            Assert.Throws<AppValidateException>(() => action.DoAction(issued, (int)CertificateStatus.IssuedReturn, "Petrov", arm));
            action.DoAction(issued, (int)CertificateStatus.Canceled, "Sidorov", arm);
            Assert.Equal(CertificateStatus.Canceled, Stored(certificate).CertificateStatus);
            Assert.Equal("Sidorov", Stored(certificate).ModifierExpert);
            // Stored gives the current record, so the refusal here comes from the
            // Canceled-to-Corrupt rule and not from the out-of-date check shown in the next test.
            Assert.Throws<AppValidateException>(() => action.DoAction(Stored(certificate), (int)CertificateStatus.Corrupt, "Sidorov", arm));

            Certificate back = Save(CertificateType.EAV, "Exporter", "Tea");
            // A NotSigned certificate may go to IssuedReturn and then to Corrupt.
            action.DoAction(back, (int)CertificateStatus.IssuedReturn, "Petrov", arm);
            action.DoAction(Stored(back), (int)CertificateStatus.Corrupt, "Petrov", arm);
            Assert.Equal(CertificateStatus.Corrupt, Stored(back).CertificateStatus);
        }

        [Fact]
        public void DoAction_RefusesWhatAnotherWorkstationChangedAndAnIncompleteCertificate() {
            Certificate certificate = Save(CertificateType.EAV, "Exporter", "Tea");
            // other is a second object for the same record. Changing it leaves certificate out of
            // date, so DoAction on certificate must throw AppSyncException and leave the stored
            // status as it is.
            Certificate other = Stored(certificate);
            action.DoAction(other, (int)CertificateStatus.Corrupt, "Other", arm);
            Assert.Throws<AppSyncException>(() => action.DoAction(certificate, (int)CertificateStatus.Issued, "Petrov", arm));
            Assert.Equal(CertificateStatus.Corrupt, Stored(certificate).CertificateStatus);

            // A goods title of one space counts as no goods, and an empty exporter also blocks
            // issuing. A refused call must not change the stored status.
            Certificate noGoods = Save(CertificateType.EAV, "Exporter", " ");
            Assert.Throws<AppValidateException>(() => action.DoAction(noGoods, (int)CertificateStatus.Issued, "Petrov", arm));
            Certificate noExporter = Save(CertificateType.EAV, "", "Tea");
            Assert.Throws<AppValidateException>(() => action.DoAction(noExporter, (int)CertificateStatus.Issued, "Petrov", arm));
            Assert.Equal(CertificateStatus.NotSigned, Stored(noExporter).CertificateStatus);
        }

        [Fact]
        public void DoAction_ChecksThatBlankAndReferenceNumbersAreUnique() {
            Certificate first = Save(CertificateType.EAV, "Exporter", "Tea");
            Certificate second = action.GetNewModel("VN", CertificateType.EAV);
            second.BlankNo = 77;
            second.ReferenceNo = first.ReferenceNo;
            second.Sender = "x";
            // Saving from the editor accepts the repeated reference number; only DoAction's check
            // refuses it, with the message key as the exception text.
            action.SaveCertificateFromEditor(second);
            AppValidateException e = Assert.Throws<AppValidateException>(() => action.DoAction(first, (int)CertificateStatus.Issued, "Petrov", arm));
            Assert.Equal("error_certificate_validate_referenceNo_exsist", e.Message);

            ICertificateManager manager = CertificateManager.Instance;
            // Blank 0 passes. Blank 77 is taken for EAV, so it fails with the flag true, passes
            // with it false and passes for CT_3, which shows blank numbers are checked per form.
            Assert.True(manager.CheckUniqueBlankNo(0, true, CertificateType.EAV));
            Assert.False(manager.CheckUniqueBlankNo(77, true, CertificateType.EAV));
            Assert.True(manager.CheckUniqueBlankNo(77, false, CertificateType.EAV));
            Assert.True(manager.CheckUniqueBlankNo(77, true, CertificateType.CT_3));
            // A reference number no certificate uses is expected to pass.
            Assert.True(manager.CheckUniqueReferenceNo("VN" + year + "007000199", "007", true));
        }

        [Fact]
        public void CreateDuplicateCertificate_SavesACopyThatPointsBackAtTheOriginal() {
            Certificate original = Save(CertificateType.EAV, "Exporter", "Tea");
            // The duplicate comes back unsaved (Id 0), points at the original through DuplicateFor
            // and takes the next EAV number, 101.
            Certificate duplicate = action.CreateDuplicateCertificate(original.Id, "");
            Assert.Equal(0, duplicate.Id);
            Assert.Equal(original.ReferenceNo, duplicate.DuplicateFor);
            Assert.Equal("VN" + year + "007000101", duplicate.ReferenceNo);

            // Storing it is expected to set the original's HasDuplicate, copy the goods, fill in
            // duplicate.Id and make it the original's only related certificate.
            CertificateManager.Instance.CreateDuplicateCertificateOnline(duplicate, arm);
            Assert.Equal(duplicate.ReferenceNo, Stored(original).HasDuplicate);
            Assert.Equal(new[] { "Tea" }, Stored(duplicate).Items.Select(i => i.Title).ToArray());
            Assert.Equal(new[] { duplicate.Id }, CertificateManager.Instance.GetRelatedCertificates(Stored(original)).Select(c => c.Id).ToArray());
        }

        private string[] Listed() {
            // Keeps the two-letter prefix and the text from index 9 on. The expected values need a
            // two-character year: VN, the year and 007000100 give VN100.
            return action.List.Select(c => c.ReferenceNo.Substring(0, 2) + c.ReferenceNo.Substring(9)).OrderBy(r => r).ToArray();
        }

        [Fact]
        public void List_HoldsTheWorkstationsRecentCertificatesAndFiltersByType() {
            Save(CertificateType.EAV, "Exporter", "Tea");
            Save(CertificateType.CT_3, "Exporter", "Tea");
            Certificate old = Save(CertificateType.EAV, "Exporter", "Tea");
            using (ISession session = SessionManager.OpenSession()) {
                // Both creation columns of the third certificate, which took VN101, are moved four
                // years back.
                session.CreateSQLQuery("UPDATE CERTIFICATE SET CREATED = :created, CREATEDMODIFIED = :created WHERE ID = :id")
                    .SetParameter("created", DateTime.Now.AddYears(-4)).SetParameter("id", old.Id).ExecuteUpdate();
            }
            action.resetExpressions();
            // After the reset, the backdated VN101 is expected to be gone. That fits the
            // three-year default CreatedFrom expected in the form tests.
            Assert.Equal(new[] { "IR500", "VN100" }, Listed());
            action.SetEavFilter();
            // The EAV and CT_3 filters each leave only their own form's certificate.
            Assert.Equal(new[] { "VN100" }, Listed());
            action.SetCt3Filter();
            Assert.Equal(new[] { "IR500" }, Listed());
        }
    }
}
