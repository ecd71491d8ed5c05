/*
 * Stores certificates and their goods lines through NHibernate. Queries open a session each, and
 * the changes made here run inside InTransaction. Goods lines are pointed back at their
 * certificate before every save or merge done here. Status changes go through ChangeStatus, which
 * checks the transition, validates before issuing and resets Sync to 0 so the certificate is sent
 * again; the online variants do this under a row lock. Duplicates and replacements are drafts
 * cloned from an original and saved together with a mark on that original.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using NHibernate;
using NHibernate.Criterion;
using JalvaTor.Framework.exception;
using JalvaTor.Framework.manager;
using JalvaTor.Framework.model;
using JalvaTor.Framework.util;
using JalvaTor.EAV.models;
using Expression = JalvaTor.Framework.util.Expression;

namespace JalvaTor.EAV.manager {

    /// <summary>
    /// Storage of the certificates with their goods lines: numbering, status changes, duplicates,
    /// replacements, search, attached files and the sync state (Sync 0 not yet sent, 1 sent).
    /// </summary>
    public class CertificateManager : OrmModelManager<Certificate>, ICertificateManager {

        /// <summary>
        /// Created once, on first read, by Nested's static initializer; the empty static
        /// constructor keeps the runtime from running it earlier.
        /// </summary>
        public static CertificateManager Instance {
            get {
                return Nested.CertificateManager;
            }
        }

        #region Save
        /// <summary>
        /// Stamps the creation date; the goods lines are pointed at their certificate, since they
        /// hold the foreign key.
        /// </summary>
        public override Certificate createModel(Certificate model) {
            // Stamped here, so any Created value the caller set is overwritten.
            model.Created = DateTime.Now;
            foreach (CertificateItem item in model.Items) {
                item.Certificate = model;
            }
            return base.createModel(model);
        }

        /// <summary>
        /// Merged onto the stored certificate, so lines taken out of the list, or a list replaced
        /// by an import, are deleted; the new lines' ids are copied back.
        /// </summary>
        public override Certificate updateModel(Certificate model) {
            // The caller's object is returned, not the merged copy, so callers keep their own
            // instance, whose new lines get ids from Merge.
            InTransaction(session => Merge(session, model));
            return model;
        }

        private static void Merge(ISession session, Certificate model) {
            foreach (CertificateItem item in model.Items) {
                item.Certificate = model;
            }
            // Merge copies the detached certificate onto the session's instance, and Flush writes
            // it out so new lines have ids before they are read back.
            Certificate merged = (Certificate)session.Merge(model);
            session.Flush();
            // Ids are copied by position, which relies on merged.Items holding the lines in the
            // same order and number as model.Items.
            for (int i = 0; i < model.Items.Count; i++) {
                model.Items[i].Id = merged.Items[i].Id;
            }
        }

        public void DeleteCertificate(Certificate certificate) {
            deleteModel(certificate);
        }

        /// <summary>
        /// Only this workstation's certificates created strictly before cleanDate are removed, each
        /// loaded and deleted within one transaction.
        /// </summary>
        public void DeleteCertificates(Arm arm, DateTime cleanDate) {
            InTransaction(session => {
                foreach (Certificate certificate in session.CreateCriteria<Certificate>().Add(Restrictions.Eq("Arm", arm)).Add(Restrictions.Lt("Created", cleanDate)).List<Certificate>()) {
                    session.Delete(certificate);
                }
            });
        }
        #endregion

        #region Lists
        /// <summary>
        /// Each call opens and closes its own session and orders by Id, so First returns the match
        /// with the lowest Id.
        /// </summary>
        private IList<Certificate> List(params ICriterion[] criteria) {
            using (ISession session = OpenSession()) {
                ICriteria query = session.CreateCriteria<Certificate>();
                foreach (ICriterion criterion in criteria) {
                    query.Add(criterion);
                }
                return query.AddOrder(Order.Asc("Id")).List<Certificate>();
            }
        }

        private Certificate First(params ICriterion[] criteria) {
            return List(criteria).FirstOrDefault();
        }

        /// <summary>
        /// Builds the same filter as List, but the database returns only the row count.
        /// </summary>
        private int Count(params ICriterion[] criteria) {
            using (ISession session = OpenSession()) {
                ICriteria query = session.CreateCriteria<Certificate>();
                foreach (ICriterion criterion in criteria) {
                    query.Add(criterion);
                }
                return query.SetProjection(Projections.RowCount()).UniqueResult<int>();
            }
        }

        public IList<Certificate> GetListForPost(Arm arm) {
            // Lists the unsent certificates of the workstation, leaving out NotSigned drafts. A
            // status change sets Sync back to 0, so changed certificates reappear here.
            return List(Restrictions.Eq("Arm", arm), Restrictions.Eq("Sync", 0u), Restrictions.Not(Restrictions.Eq("Status", (int)CertificateStatus.NotSigned)));
        }

        public IList<Certificate> GetListByCreationDate(Arm arm, DateTime certLastDate) {
            // Ge makes the bound inclusive: a certificate created exactly at certLastDate is
            // listed.
            return List(Restrictions.Eq("Arm", arm), Restrictions.Ge("Created", certLastDate));
        }

        public IList<Certificate> GetListForUploadInFile(Arm arm) {
            return List(Restrictions.Eq("Arm", arm));
        }

        public Certificate GetByBlankNr(Arm arm, int blankNr) {
            return First(Restrictions.Eq("Arm", arm), Restrictions.Eq("BlankNo", blankNr));
        }

        public Certificate GetCertificateByBlankNr(Arm arm, int blankNr) {
            // Same lookup as GetByBlankNr.
            return GetByBlankNr(arm, blankNr);
        }

        public Certificate GetCertificateByRefNo(string refNo) {
            return First(Restrictions.Eq("ReferenceNo", refNo));
        }

        public Certificate GetCertificateForChanges(Arm arm, int blankNr, string refNr, int status) {
            // All four values must match, so a status that has since changed gives null.
            return First(Restrictions.Eq("Arm", arm), Restrictions.Eq("BlankNo", blankNr), Restrictions.Eq("ReferenceNo", refNr), Restrictions.Eq("Status", status));
        }

        public IList<Certificate> GetListByIdList(IList<int> list) {
            return List(Restrictions.In("Id", list.ToArray()));
        }

        /// <summary>
        /// The certificates that this one duplicates or replaces, or that duplicate or replace it.
        /// </summary>
        public IList<Certificate> GetRelatedCertificates(Certificate certificate) {
            // Example: for a certificate with ReferenceNo R and ReplacedBy S, this finds rows
            // whose DuplicateFor or ReplacementFor is R, plus the row numbered S. Empty link
            // fields add nothing, and the certificate itself is excluded by Id.
            Disjunction related = Restrictions.Disjunction();
            related.Add(Restrictions.Eq("DuplicateFor", certificate.ReferenceNo)).Add(Restrictions.Eq("ReplacementFor", certificate.ReferenceNo));
            foreach (string refNo in new[] { certificate.DuplicateFor, certificate.HasDuplicate, certificate.ReplacedBy, certificate.ReplacementFor }) {
                if (!String.IsNullOrEmpty(refNo)) related.Add(Restrictions.Eq("ReferenceNo", refNo));
            }
            return List(Restrictions.Not(Restrictions.Eq("Id", certificate.Id)), related);
        }

        /// <summary>
        /// The generic expressions, then "CertificateItem.Title": certificates with a goods line
        /// holding each of the titles, or any of them when "CertificateItem.Title.Or" is set, and
        /// "ContractExist": whether a file is attached.
        /// </summary>
        public Scroller<Certificate> GetListForSearch(Scroller<Certificate> scroller, IDictionary<string, Expression> expressions, ICollection<SortField> sorts) {
            using (ISession session = OpenSession()) {
                ICriteria criteria = session.CreateCriteria<Certificate>();
                // ContractExist is kept out of the generic expressions and is turned into the
                // FileName test below.
                ApplyExpressions(criteria, expressions.Values.Where(e => e.Name != "ContractExist"));
                Expression titles, any, contract;
                expressions.TryGetValue("CertificateItem.Title", out titles);
                expressions.TryGetValue("CertificateItem.Title.Or", out any);
                // Titles apply only when the value is a list. The Or entry counts as set for any
                // non-null value, so even false switches to matching any title.
                if (titles != null && titles.ExpValue is IList) {
                    AddGoodsTitles(criteria, (IList)titles.ExpValue, any != null && any.ExpValue != null);
                }
                if (expressions.TryGetValue("ContractExist", out contract) && contract.ExpValue != null) {
                    // An attached file means FileName is neither null nor empty. The value true
                    // asks for that, any other non-null value for its negation, and null leaves
                    // the filter off.
                    ICriterion attached = Restrictions.And(Restrictions.IsNotNull("FileName"), Restrictions.Not(Restrictions.Eq("FileName", "")));
                    criteria.Add(true.Equals(contract.ExpValue) ? attached : Restrictions.Not(attached));
                }
                return FillScroller(criteria, scroller, sorts);
            }
        }

        private static void AddGoodsTitles(ICriteria criteria, IList titles, bool any) {
            // Each title becomes a subquery of certificate ids having a line whose title contains
            // it, case-insensitively. Example: "sugar" and "salt" give Id in (lines like %sugar%)
            // and Id in (lines like %salt%), joined by or when any is true.
            Junction junction = any ? (Junction)Restrictions.Disjunction() : Restrictions.Conjunction();
            foreach (object title in titles) {
                DetachedCriteria lines = DetachedCriteria.For<CertificateItem>()
                    .Add(Restrictions.InsensitiveLike("Title", title.ToString(), MatchMode.Anywhere))
                    .SetProjection(Projections.Property("Certificate.Id"));
                junction.Add(Subqueries.PropertyIn("Id", lines));
            }
            criteria.Add(junction);
        }

        public IList<Certificate> GetListForExcel(IDictionary<string, Expression> expressions, ICollection<SortField> sorts) {
            // Runs the same search with a fresh Scroller and returns its RetList.
            return GetListForSearch(new Scroller<Certificate>(), expressions, sorts).RetList;
        }
        #endregion

        #region Numbers
        /// <summary>
        /// One more than the highest number in the range among the chamber's certificates of the
        /// type and the current year digit; the start when there is none.
        /// </summary>
        public int GenerateNextReferenceNr(Arm arm, int refNrStart, int refNrEnd, CertificateType certificateType) {
            IList<string> refs;
            using (ISession session = OpenSession()) {
                // The pattern takes any two leading characters, then the year digit and the
                // workstation index padded to three digits. Example: year digit 4 and index 7 give
                // "__4007%". Certificates of every workstation sharing that index are counted.
                refs = session.CreateCriteria<Certificate>()
                    .Add(Restrictions.Eq("CertificateType", certificateType))
                    .Add(Restrictions.Like("ReferenceNo", "__" + DateUtil.GetLastNumOfYear() + arm.Belmevel.Idx.ToString("000") + "%"))
                    .SetProjection(Projections.Property("ReferenceNo"))
                    .List<string>();
            }
            int max = -1;
            foreach (string refNo in refs) {
                int nr;
                // The part after the sixth character is the running number; unparsable tails and
                // numbers outside refNrStart..refNrEnd are skipped. Example: with range 1 to
                // 999999, "AB4007000125" yields 125, and if that is the highest, 126 is returned.
                if (refNo.Length > 6 && Int32.TryParse(refNo.Substring(6), out nr) && nr >= refNrStart && nr <= refNrEnd && nr > max) {
                    max = nr;
                }
            }
            // When the highest number already equals refNrEnd, the result is refNrEnd + 1, which
            // GenerateReferenceNr rejects.
            return max < 0 ? refNrStart : max + 1;
        }

        public string GenerateReferenceNr(Arm arm, string countryCodeFor, int refNrStart, int refNrEnd, CertificateType certificateType) {
            int next = GenerateNextReferenceNr(arm, refNrStart, refNrEnd, certificateType);
            if (next > refNrEnd) {
                throw new ReferenceNrGenerateException("error_referencenr_range_isover");
            }
            // Layout is country code, year digit, three-digit index and six-digit number. Example:
            // "AB", 4, index 7 and 126 give "AB4007000126".
            return countryCodeFor + DateUtil.GetLastNumOfYear() + arm.Belmevel.Idx.ToString("000") + next.ToString("000000");
        }

        /// <summary>
        /// One more than the workstation's last blank number of the type.
        /// </summary>
        public int GenerateBlankNr(Arm arm, CertificateType certificateType) {
            // The setting is only read, not raised, so repeated calls return the same number. Any
            // type other than EAV reads the Ct3 setting.
            return arm.ArmSettings.GetInt(certificateType.Equals(CertificateType.EAV) ? "Eav_LastBlankNr" : "Ct3_LastBlankNr") + 1;
        }

        /// <summary>
        /// Blank number 0 means none and is always unique.
        /// </summary>
        public bool CheckUniqueBlankNo(int blankNo, bool isNew, CertificateType certificateType) {
            if (blankNo == 0) {
                return true;
            }
            int count = Count(Restrictions.Eq("BlankNo", blankNo), Restrictions.Eq("CertificateType", certificateType));
            // A new certificate needs no stored match, while an edited one may match once, taken
            // as itself. Example: blank 15 used once is refused for a new certificate but accepted
            // when editing.
            return isNew ? count == 0 : count <= 1;
        }

        public bool CheckUniqueReferenceNo(string referenceNo, string belmevelNr, bool isNew) {
            // The Like keeps only numbers whose characters from the fourth on start with
            // belmevelNr. A referenceNo not fitting that pattern counts 0 and so passes as unique.
            int count = Count(Restrictions.Eq("ReferenceNo", referenceNo), Restrictions.Like("ReferenceNo", "___" + belmevelNr + "%"));
            return isNew ? count == 0 : count <= 1;
        }
        #endregion

        #region Status
        public void ValidateBeforeIssue(Certificate certificate) {
            // Each name goes through the certificate's indexer, which gives an error key or empty;
            // the first non-empty one is thrown, in this order.
            List<string> columns = new List<string> { "ReferenceNo", "Sender", "Recipient", "DeclaratorFio", "Expert", "MadeIn", "SupportInfo", "DeclaratorCity", "BelmevelCity" };
            // When ActPresent is non-zero, the act number and date become required too.
            if (certificate.ActPresent != 0) {
                columns.Add("ActNumber");
                columns.Add("ActDate");
            }
            foreach (string column in columns) {
                string error = certificate[column];
                if (!String.IsNullOrEmpty(error)) {
                    throw new AppValidateException(error);
                }
            }
            // At least one goods line needs a title that is not only spaces.
            if (!certificate.Items.Any(i => !String.IsNullOrEmpty(i.Title) && i.Title.Trim().Length > 0)) {
                throw new AppValidateException("error_certificate_validate_goods_empty");
            }
        }

        /// <summary>
        /// Issue and issue retrospectively from NotSigned, cancel from Issued or IssuedReturn,
        /// spoil from NotSigned, Issued or IssuedReturn.
        /// </summary>
        private void ChangeStatus(Certificate certificate, CertificateStatus newStatus, string expert) {
            CertificateStatus current = certificate.CertificateStatus;
            bool issued = current == CertificateStatus.Issued || current == CertificateStatus.IssuedReturn;
            bool allowed;
            switch (newStatus) {
                case CertificateStatus.Issued:
                case CertificateStatus.IssuedReturn:
                    allowed = current == CertificateStatus.NotSigned;
                    break;
                case CertificateStatus.Canceled:
                    allowed = issued;
                    break;
                case CertificateStatus.Corrupt:
                    allowed = issued || current == CertificateStatus.NotSigned;
                    break;
                // Any other target, NotSigned included, is refused.
                default:
                    allowed = false;
                    break;
            }
            if (!allowed) {
                throw new AppValidateException("error_certificate_status_change_notallowed");
            }
            // Validation runs before any field is set, so a failed check leaves the certificate
            // unchanged.
            if (newStatus == CertificateStatus.Issued || newStatus == CertificateStatus.IssuedReturn) {
                ValidateBeforeIssue(certificate);
                certificate.IssueExpert = expert;
            }
            certificate.Status = (int)newStatus;
            certificate.ModifierExpert = expert;
            certificate.Modified = DateTime.Now;
            // Sync 0 puts the certificate back into the unsent lists such as GetListForPost.
            certificate.Sync = 0;
        }

        private Certificate ChangeStatus(Certificate certificate, CertificateStatus newStatus, string expert, Arm arm) {
            ChangeStatus(certificate, newStatus, expert);
            return updateModel(certificate);
        }

        /// <summary>
        /// Re-reads the stored certificate under a lock in the same transaction as the change;
        /// AppSyncException when its status is no longer oldStatus.
        /// </summary>
        private Certificate ChangeStatusOnline(Certificate certificate, CertificateStatus newStatus, string expert, CertificateStatus oldStatus) {
            InTransaction(session => {
                // LockMode.Upgrade reads the row for update, so a parallel change waits for this
                // transaction. The stored status is then compared with oldStatus, the one the
                // caller saw.
                Certificate stored = session.Get<Certificate>(certificate.Id, LockMode.Upgrade);
                if (stored == null || stored.CertificateStatus != oldStatus) {
                    throw new AppSyncException("error_certificate_sync_status_changed");
                }
                // The caller's object is changed and merged in the same transaction as the check.
                ChangeStatus(certificate, newStatus, expert);
                Merge(session, certificate);
            });
            return certificate;
        }

        public Certificate DoIssue(Certificate certificate, string expert, Arm arm) {
            return ChangeStatus(certificate, CertificateStatus.Issued, expert, arm);
        }

        public Certificate DoCancel(Certificate certificate, string expert, Arm arm) {
            return ChangeStatus(certificate, CertificateStatus.Canceled, expert, arm);
        }

        public Certificate DoCorrupt(Certificate certificate, string expert, Arm arm) {
            return ChangeStatus(certificate, CertificateStatus.Corrupt, expert, arm);
        }

        public Certificate DoIssueReturn(Certificate certificate, string expert, Arm arm) {
            return ChangeStatus(certificate, CertificateStatus.IssuedReturn, expert, arm);
        }

        public Certificate DoIssueOnline(Certificate certificate, string expert, Arm arm, CertificateStatus oldStatus) {
            return ChangeStatusOnline(certificate, CertificateStatus.Issued, expert, oldStatus);
        }

        public Certificate DoIssueReturnOnline(Certificate certificate, string expert, Arm arm, CertificateStatus oldStatus) {
            return ChangeStatusOnline(certificate, CertificateStatus.IssuedReturn, expert, oldStatus);
        }

        public Certificate DoCancelOnline(Certificate certificate, string expert, Arm arm, CertificateStatus oldStatus) {
            return ChangeStatusOnline(certificate, CertificateStatus.Canceled, expert, oldStatus);
        }

        public Certificate DoCorruptOnline(Certificate certificate, string expert, Arm arm, CertificateStatus oldStatus) {
            return ChangeStatusOnline(certificate, CertificateStatus.Corrupt, expert, oldStatus);
        }

        public int GetCountCertificatesByStatus(Arm arm, CertificateStatus status) {
            return Count(Restrictions.Eq("Arm", arm), Restrictions.Eq("Status", (int)status));
        }

        /// <summary>
        /// Rows of status and count.
        /// </summary>
        public IList<Object[]> GetCertificatesStatusCount(Arm arm) {
            using (ISession session = OpenSession()) {
                // Each row holds a status value and its count, in ascending status order.
                return session.CreateQuery("select c.Status, count(c) from Certificate c where c.Arm = :arm group by c.Status order by c.Status")
                    .SetEntity("arm", arm).List<Object[]>();
            }
        }

        /// <summary>
        /// The workstation's certificates created in the period, with the goods titles (all of
        /// them, or any when goodsCriteriaAnd is false) and one of the exporters, counted by status.
        /// </summary>
        public CertificateStat GetCertificateStat(Arm arm, bool goodsCriteriaAnd, IList<string> goodsList, IList<string> exporterList, DateTime dateFrom, DateTime dateTo) {
            CertificateStat stat = new CertificateStat();
            using (ISession session = OpenSession()) {
                ICriteria criteria = session.CreateCriteria<Certificate>()
                    .Add(Restrictions.Eq("Arm", arm))
                    .Add(Restrictions.Between("Created", dateFrom, dateTo));
                if (goodsList != null && goodsList.Count > 0) {
                    // With goodsCriteriaAnd true every title must be present; with false any one
                    // suffices.
                    AddGoodsTitles(criteria, goodsList.ToList(), !goodsCriteriaAnd);
                }
                if (exporterList != null && exporterList.Count > 0) {
                    Disjunction exporters = Restrictions.Disjunction();
                    foreach (string exporter in exporterList) {
                        // Exporters are matched against Sender as case-insensitive substrings, any
                        // one of them sufficing.
                        exporters.Add(Restrictions.InsensitiveLike("Sender", exporter, MatchMode.Anywhere));
                    }
                    criteria.Add(exporters);
                }
                criteria.SetProjection(Projections.ProjectionList().Add(Projections.GroupProperty("Status")).Add(Projections.RowCount()));
                foreach (object[] row in criteria.List<object[]>()) {
                    // Statuses with no certificates are not written here, and Count ends as the
                    // total over the returned groups. Example: rows (1, 3) and (2, 5) set two
                    // entries and Count 8.
                    stat.StatusCount[ExtentionCertificateStatus.GetStatusByValue((int)row[0])] = (int)row[1];
                    stat.Count += (int)row[1];
                }
            }
            return stat;
        }
        #endregion

        #region Duplicates and replacements
        /// <summary>
        /// An unsaved copy of the certificate that points back at it; null when there is none.
        /// </summary>
        public Certificate GetDuplicateCertificate(int id) {
            Certificate original = findModelById(id);
            if (original == null) {
                return null;
            }
            Certificate duplicate = NewDraftOf(original);
            // The copy points at the original's reference number; nothing is saved until
            // CreateDuplicateCertificate.
            duplicate.DuplicateFor = original.ReferenceNo;
            return duplicate;
        }

        private static Certificate NewDraftOf(Certificate original) {
            // The clone starts as an editable draft, so the original's issue state and date do not
            // carry over.
            Certificate draft = original.Clone();
            draft.Status = (int)CertificateStatus.NotSigned;
            draft.Created = DateTime.Now;
            draft.IssueExpert = null;
            return draft;
        }

        public Certificate CreateDuplicateCertificate(Certificate certificate) {
            // Saves under the certificate's own workstation.
            return CreateDuplicateCertificateOnline(certificate, certificate.Arm);
        }

        /// <summary>
        /// Saves the duplicate and marks its original, in one transaction.
        /// </summary>
        public Certificate CreateDuplicateCertificateOnline(Certificate certificate, Arm arm) {
            // The original's HasDuplicate takes the duplicate's ReferenceNo, so that number must
            // be set before the call.
            return SaveLinked(certificate, arm, certificate.DuplicateFor, original => original.HasDuplicate = certificate.ReferenceNo);
        }

        private Certificate SaveLinked(Certificate certificate, Arm arm, string originalRefNo, Action<Certificate> mark) {
            InTransaction(session => {
                // The original is found by reference number under an update lock; SetMaxResults(1)
                // keeps UniqueResult from failing when the number occurs more than once.
                Certificate original = session.CreateCriteria<Certificate>().Add(Restrictions.Eq("ReferenceNo", originalRefNo))
                    .SetLockMode(LockMode.Upgrade).SetMaxResults(1).UniqueResult<Certificate>();
                if (original == null) {
                    // Thrown before anything is saved.
                    throw new AppValidateException("error_certificate_original_notfound");
                }
                mark(original);
                // The changed original is marked unsent. Because it was loaded in this session,
                // its change is written when the transaction commits.
                original.Sync = 0;
                certificate.Arm = arm;
                foreach (CertificateItem item in certificate.Items) {
                    item.Certificate = certificate;
                }
                session.Save(certificate);
            });
            return certificate;
        }

        /// <summary>
        /// An issued certificate that nothing has replaced yet may be replaced.
        /// </summary>
        public void CheckForReplace(Certificate certificate) {
            // An already replaced certificate is reported first, even when its status would also
            // refuse it.
            if (!String.IsNullOrEmpty(certificate.ReplacedBy)) {
                throw new AppValidateException("error_certificate_already_replaced");
            }
            if (certificate.CertificateStatus != CertificateStatus.Issued && certificate.CertificateStatus != CertificateStatus.IssuedReturn) {
                throw new AppValidateException("error_certificate_replace_notissued");
            }
        }

        /// <summary>
        /// An unsaved replacement of the certificate, issued in the given country, its support
        /// info naming the certificate it replaces.
        /// </summary>
        public Certificate GetReplaceByCertificate(int id, string countryIssued, string supportinfoLabel) {
            Certificate original = findModelById(id);
            CheckForReplace(original);
            Certificate replacement = NewDraftOf(original);
            replacement.ReplacementFor = original.ReferenceNo;
            replacement.IssuedIn = countryIssued;
            // Example: the label "Replaces" and original "AB4007000125" give "Replaces
            // AB4007000125".
            replacement.SupportInfo = supportinfoLabel + " " + original.ReferenceNo;
            return replacement;
        }

        public Certificate CreateReplaceBy(Certificate certificate, Arm arm) {
            // The original's ReplacedBy is set to the replacement's ReferenceNo, so that number
            // must be set first.
            return SaveLinked(certificate, arm, certificate.ReplacementFor, original => original.ReplacedBy = certificate.ReferenceNo);
        }
        #endregion

        #region Sync
        public Certificate UpdateSyncCertificate(Certificate model) {
            // Marks the certificate sent, which drops it from GetListForPost and the unsync lists.
            model.Sync = 1;
            return updateModel(model);
        }

        public void ResetCertSyncStatus() {
            // Resets every certificate of every workstation, so all are sent again.
            InTransaction(session => session.CreateQuery("update Certificate set Sync = 0").ExecuteUpdate());
        }

        public IList<Certificate> GetUnsyncCertificates(Arm arm) {
            return List(Restrictions.Eq("Arm", arm), Restrictions.Eq("Sync", 0u));
        }

        public int? GetUnsyncCount(Arm arm) {
            return Count(Restrictions.Eq("Arm", arm), Restrictions.Eq("Sync", 0u));
        }

        public bool IsExistsUnsync(Arm arm) {
            return GetUnsyncCount(arm) > 0;
        }

        public StringBuilder GetUnsyncCertificatesToString(Arm arm) {
            StringBuilder result = new StringBuilder();
            foreach (Certificate certificate in GetUnsyncCertificates(arm)) {
                // Writes one reference number per line.
                result.AppendLine(certificate.ReferenceNo);
            }
            return result;
        }

        /// <summary>
        /// Writes the search rows of the certificates.
        /// </summary>
        public void FillSearchCertificate(IList<Certificate> certificates) {
            InTransaction(session => {
                foreach (Certificate certificate in certificates) {
                    // The search row shares the certificate's Id: an existing row is updated,
                    // otherwise a new one is made.
                    CertificateSearch row = CertificateSearchManager.Instance.FindModelByIdInSession(session, certificate.Id) ?? new CertificateSearch { Id = certificate.Id };
                    row.ReferenceNo = certificate.ReferenceNo;
                    row.BlankNo = certificate.BlankNo;
                    // Goods titles are joined with line feeds in the order of the lines.
                    row.Goods = String.Join("\n", certificate.Items.Select(i => i.Title));
                    session.SaveOrUpdate(row);
                }
            });
        }
        #endregion

        #region Files
        private static string DocumentPath(Certificate certificate, string fileName) {
            // Files are named by certificate Id and file name, e.g. id 42 and "act.pdf" give
            // 42_act.pdf in the documents folder. The certificate therefore needs its Id before a
            // file is attached.
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "documents", certificate.Id + "_" + fileName);
        }

        public void SetUploadFile(string fileName, string filePath, Certificate certificate) {
            // Keeps the certificate's current comment.
            SetUploadFile(fileName, filePath, certificate.FileComment, certificate);
        }

        /// <summary>
        /// Copies the picked file into the "documents" folder beside the program and records its
        /// name and the comment; with no path the stored file stays and only the comment changes.
        /// </summary>
        public void SetUploadFile(string fileName, string filePath, string fileComment, Certificate certificate) {
            if (!String.IsNullOrEmpty(filePath)) {
                if (!String.IsNullOrEmpty(certificate.FileName)) {
                    // The old stored copy is removed first, so picking a file with another name
                    // leaves no stray file behind.
                    File.Delete(DocumentPath(certificate, certificate.FileName));
                }
                string target = DocumentPath(certificate, fileName);
                // Creates the documents folder on first use; an existing folder is left as it is.
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                // Overwriting is allowed, so a file of the same name replaces the stored one.
                File.Copy(filePath, target, true);
                certificate.FileName = fileName;
            }
            certificate.FileComment = fileComment;
            // The database record is written only after the file work.
            updateModel(certificate);
        }

        public void DetachFile(Certificate certificate) {
            if (!String.IsNullOrEmpty(certificate.FileName)) {
                File.Delete(DocumentPath(certificate, certificate.FileName));
            }
            // Name and comment are both cleared, even when no file was attached.
            certificate.FileName = null;
            certificate.FileComment = null;
            updateModel(certificate);
        }
        #endregion

        private class Nested {
            static Nested() {
            }

            internal static readonly CertificateManager CertificateManager = new CertificateManager();
        }
    }
}
