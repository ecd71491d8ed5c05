/*
 * Drives the certificate list screen and the creation, templating, duplication, saving and status
 * changes of certificates, on top of a generic model list action for Certificate. Filters live in
 * named expressions that setDefaultExpressions fills and updateList reads, while the model,
 * scroller and list state is shared with the base class through setModel, createModel, updateModel
 * and the list field. New, templated and duplicated certificates get their reference number from
 * the manager, using a start/end range from the EAV settings for the EAV type and from the Ct3
 * settings for any other type. They get a blank number only when the arm's "ReferBlankNr" setting
 * is on. GetNewModel, GetNewModelByTemplate, CreateDuplicateCertificate and SimDocumentPrepare
 * first require a current arm and user from GlobalContextService and throw AppException when
 * either is missing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;
using JalvaTor.Framework.action;
using JalvaTor.Framework.exception;
using JalvaTor.Framework.manager;
using JalvaTor.Framework.model;
using JalvaTor.Framework.service;
using JalvaTor.Framework.util;
using JalvaTor.Framework.util.enumeration;
using JalvaTor.EAV.manager;
using JalvaTor.EAV.models;
using JalvaTor.EAV.util.helper;
using JalvaTor.EAV.util.npoi;

namespace JalvaTor.EAV.action {

    /// <summary>
    /// Certificate-specific manager calls cast the result of getModelManager to
    /// ICertificateManager; some methods use CertificateManager.Instance directly instead.
    /// </summary>
    public class CertificateListAction : AbstractModelListAction<Certificate> {

        public CertificateListAction()
            : base() {
            // The default sort is on CreatedModified in descending order, so the highest values
            // come first.
            setSort("CreatedModified", true, true, Framework.util.SortField.Order.DESC);
        }

        protected override void setDefaultExpressions() {
            base.setDefaultExpressions();

            // The default date window runs from DateUtil.Get3YearsAgo() to
            // DateUtil.GetEndOfCurrentQuarter(), and the certificate type filter is set to null.
            getExpression("CreatedFrom").ExpValue = DateUtil.Get3YearsAgo();
            getExpression("CreatedTo").ExpValue = DateUtil.GetEndOfCurrentQuarter();
            getExpression("CertificateType").ExpValue = null;
            if (GlobalContextService.GetCurrentArm() != null) {
                // The reference filter is set only when a current arm exists. It is three
                // underscores, then the arm's Belmevel index padded to three digits, then "%";
                // index 7 gives "___007%". Without an arm, the filter keeps whatever
                // base.setDefaultExpressions left there.
                getExpression("ReferenceNo").ExpValue = "___" + GlobalContextService.GetCurrentArm().Belmevel.Idx.ToString("000") + "%";
            }
        }

        /// <summary>
        /// Builds an unsaved certificate of the given type for the current arm. countryCodeFor
        /// feeds both the reference number generator and the ForCountry lookup. The arm and user
        /// checks throw before anything is built.
        /// </summary>
        public Certificate GetNewModel(string countryCodeFor, CertificateType certificateType) {
            Arm currentArm = GlobalContextService.GetCurrentArm();
            if (currentArm == null)
                throw new AppException("error_current_armundefined");

            UserProfile currentUser = GlobalContextService.GetCurrentUser();
            if (currentUser == null)
                throw new AppException("error_current_userundefined");

            Certificate  model = new Certificate(certificateType);
            ICertificateManager certificateManager = (ICertificateManager)getModelManager();

            model.Arm = currentArm;
            int refNrStart = 0;
            int refNrEnd = 0;
            // EAV uses the Eav_ReferenceNr range, and every other type uses the Ct3 range. The
            // same choice is repeated in GetNewModelByTemplate, CreateDuplicateCertificate and
            // IsFreeReferenceNrInRange, so a change to the ranges must be made in all four.
            if (certificateType.Equals(CertificateType.EAV)) {
                refNrStart = ArmSettingsHelper.Eav_ReferenceNrStart;
                refNrEnd = ArmSettingsHelper.Eav_ReferenceNrEnd;
            }
            else {
                refNrStart = ArmSettingsHelper.Ct3_ReferenceNrStart;
                refNrEnd = ArmSettingsHelper.Ct3_ReferenceNrEnd;
            }
            model.ReferenceNo = certificateManager.GenerateReferenceNr(currentArm, countryCodeFor, refNrStart, refNrEnd, model.CertificateType);
            // With ReferBlankNr off, the blank number is 0 and no number is generated.
            model.BlankNo = currentArm.ArmSettings.GetBool("ReferBlankNr") ? certificateManager.GenerateBlankNr(currentArm, certificateType) : 0;
            // Both dates are cut to the start of today through DateUtil.BeginOfDay.
            model.Issued = DateUtil.BeginOfDay(DateTime.Now);
            model.Declaration = DateUtil.BeginOfDay(DateTime.Now);
            model.BelmevelInfo = model.CertificateType.Equals(CertificateType.EAV) ? ArmSettingsHelper.Eav_BelmevelInfo : ArmSettingsHelper.Ct3_BelmevelInfo;
            // Expert falls back to the current user's login when the arm's Expert setting is null
            // or empty.
            model.Expert = String.IsNullOrEmpty(currentArm.ArmSettings.GetString("Expert")) ? currentUser.Login : currentArm.ArmSettings.GetString("Expert");

            ICodAManager reference = new CodAManager();
            // MadeIn is the title of the reference entry with code "RU", or an empty string when
            // that entry is missing. IssuedIn is a fixed text.
            Acod rus = reference.GetAcodByCode("RU");
            model.MadeIn = rus != null ? rus.Title : "";
            model.IssuedIn = "RUSSIAN FEDERATION";

            // ForCountry is the title of the entry for countryCodeFor, and is empty when the code
            // is not found.
            Acod forco = reference.GetAcodByCode(countryCodeFor);
            model.ForCountry = forco != null ? forco.Title : "";

            model.BelmevelCity = ArmSettingsHelper.BelmevelCity;
            model.DeclaratorCity = ArmSettingsHelper.DeclaratorCity;

            return model;
        }

        /// <summary>
        /// Returns an unsaved clone of the stored certificate certificateId, or null when no such
        /// certificate exists. The arm and user checks run before the lookup, so they can throw
        /// even for an unknown id.
        /// </summary>
        public Certificate GetNewModelByTemplate(int certificateId) {
            Arm currentArm = GlobalContextService.GetCurrentArm();
            if (currentArm == null)
                throw new AppException("error_current_armundefined");

            UserProfile currentUser = GlobalContextService.GetCurrentUser();
            if (currentUser == null)
                throw new AppException("error_current_userundefined");

            ICertificateManager manager = (ICertificateManager)getModelManager();

            Certificate cert = manager.findModelById(certificateId);
            if (cert == null) {
                return null;
            }
            Certificate result = cert.Clone();
            // The target country code is fixed by type and not read from the source: "VN" for EAV,
            // "IR" otherwise.
            string codeFor = cert.CertificateType.Equals(CertificateType.EAV) ? "VN" : "IR";

            // The cloned reference number is kept only when GetRefNoYNr() equals
            // DateUtil.GetLastNumOfYear() and the source status is Corrupt. In every other case a
            // new number is generated, so a Corrupt source whose GetRefNoYNr() differs still gets
            // a new one.
            if (!(result.GetRefNoYNr().Equals(DateUtil.GetLastNumOfYear()) && cert.Status.Equals((int)CertificateStatus.Corrupt))) {
                int refNrStart = 0;
                int refNrEnd = 0;
                if (cert.CertificateType.Equals(CertificateType.EAV)) {
                    refNrStart = ArmSettingsHelper.Eav_ReferenceNrStart;
                    refNrEnd = ArmSettingsHelper.Eav_ReferenceNrEnd;
                }
                else {
                    refNrStart = ArmSettingsHelper.Ct3_ReferenceNrStart;
                    refNrEnd = ArmSettingsHelper.Ct3_ReferenceNrEnd;
                }
                result.ReferenceNo = manager.GenerateReferenceNr(currentArm, codeFor, refNrStart, refNrEnd, result.CertificateType);
            }

            // Whatever the source status was, the copy restarts as NotSigned on the current arm.
            result.Status = (int)CertificateStatus.NotSigned;
            result.Arm = currentArm;
            result.BlankNo = currentArm.ArmSettings.GetBool("ReferBlankNr") ? manager.GenerateBlankNr(currentArm, result.CertificateType) : 0;
            result.Issued = DateUtil.BeginOfDay(DateTime.Now);
            result.Declaration = DateUtil.BeginOfDay(DateTime.Now);
            result.BelmevelInfo = cert.CertificateType.Equals(CertificateType.EAV) ? ArmSettingsHelper.Eav_BelmevelInfo : ArmSettingsHelper.Ct3_BelmevelInfo;
            result.Expert = String.IsNullOrEmpty(currentArm.ArmSettings.GetString("Expert")) ? currentUser.Login : currentArm.ArmSettings.GetString("Expert");

            ICodAManager reference = new CodAManager();
            // MadeIn is resolved by a round trip from title to code to title, so the copy gets the
            // title currently stored for that code. If GetCodeByTitle returns null or empty, the
            // "RU" entry is used instead. GetCodeByTitle can throw AppException.
            string madeInCode = GetCodeByTitle(cert.MadeIn);

            if (!String.IsNullOrEmpty(madeInCode)) {
                Acod atitle = reference.GetAcodByCode(madeInCode);
                // A code that is found but has no entry gives an empty MadeIn.
                result.MadeIn = atitle != null ? atitle.Title : "";
            }
            else {
                Acod rus = reference.GetAcodByCode("RU");
                result.MadeIn = rus != null ? rus.Title : "";
            }            
            result.IssuedIn = "RUSSIAN FEDERATION";
            Acod forco = reference.GetAcodByCode(codeFor);
            result.ForCountry = forco != null ? forco.Title : "";


            return result;
        }

        /// <summary>
        /// A bare constructor call, with no arm, numbers or defaults; GetNewModel does that
        /// filling.
        /// </summary>
        public override Certificate getNewModel() {
            return new Certificate();
        }

        protected override IModelManager<Certificate> getModelManager() {
            return CertificateManager.Instance;
        }

        /// <summary>
        /// Saves from the editor. A certificate with Id 0 counts as new and goes through
        /// createModel; otherwise Modified is stamped with now and updateModel runs.
        /// </summary>
        public void SaveCertificateFromEditor(Certificate certificate) {
            bool isNew = (certificate.Id == 0);

            int idnew = 0;
            // Items are renumbered in enumeration order before saving, so three items get Idx 0, 1
            // and 2 whatever they held before; an empty collection skips the loop.
            foreach (CertificateItem item in certificate.Items) {
                item.Idx = idnew;
                idnew++;
            }
            
            if (isNew) {
                // The certificate is handed to the base class with setModel first, because
                // createModel and updateModel take no argument.
                setModel(certificate);
                createModel();
            }
            else {
                certificate.Modified = DateTime.Now;
                setModel(certificate);
                updateModel();
            }
        }

        /// <summary>
        /// When a current arm exists, the Arm filter is set to it before every load.
        /// </summary>
        protected override IList<Certificate> updateList() {
            Arm arm = GlobalContextService.GetCurrentArm();
            if (arm != null) {
                getExpression("Arm").ExpValue = arm;
            }

            object cExist = getExpression("ContractExist").ExpValue;
            IList titleList = (IList)getExpression("CertificateItem.Title").ExpValue;
            // An item title filter or a ContractExist value sends the query to
            // CertificateManager.GetListForSearch. The scroller it returns replaces the field, and
            // its RetList becomes list. A non-null but empty title list counts as no filter, and
            // the base loader runs.
            if ((titleList != null && titleList.Count > 0) || cExist != null) {
                scroller = CertificateManager.Instance.GetListForSearch(scroller, expressions, sortFields);
                list = scroller.RetList;
                return list;
            }
            else
                return base.updateList();
        }

        /// <summary>
        /// Validates a certificate, then moves it to newStatus through the manager's online
        /// operations and returns the manager's result. The result is null when newStatus is none
        /// of Issued, Canceled, Corrupt or IssuedReturn.
        /// </summary>
        public Certificate DoAction(Certificate certificate, int newStatus, String expert,
            Arm arm) {

            Certificate result = null;

            ICertificateManager manager = (ICertificateManager)getModelManager();
            // Both uniqueness checks run before any status change, with isNew false, and throw
            // AppValidateException on a clash. The reference check uses the Belmevel index of
            // certificate.Arm as three digits, not the arm argument.
            if (!manager.CheckUniqueBlankNo(certificate.BlankNo, false, certificate.CertificateType)) {
                throw new AppValidateException("error_certificate_validate_blankNo_exsist");
            }
            if (!manager.CheckUniqueReferenceNo(certificate.ReferenceNo, certificate.Arm.Belmevel.Idx.ToString("000"), false)) {
                throw new AppValidateException("error_certificate_validate_referenceNo_exsist");
            }

            // The old status is read before any manager call, so the online operation receives the
            // status the certificate came in with.
            CertificateStatus oldStatus = certificate.CertificateStatus;

            if (newStatus == (int)CertificateStatus.Issued)
                result = manager.DoIssueOnline(certificate, expert, arm, oldStatus);

            // Cancel and corrupt stamp Modified with now, issue-return stamps Created, and issue
            // leaves both dates as they are.
            if (newStatus == (int)CertificateStatus.Canceled) {
                certificate.Modified = DateTime.Now;
                result = manager.DoCancelOnline(certificate, expert, arm, oldStatus);
            }

            if (newStatus == (int)CertificateStatus.Corrupt) {
                certificate.Modified = DateTime.Now;
                result = manager.DoCorruptOnline(certificate, expert, arm, oldStatus);
            }

            if (newStatus == (int)CertificateStatus.IssuedReturn) {
                certificate.Created = DateTime.Now;
                result = manager.DoIssueReturnOnline(certificate, expert, arm, oldStatus);
            }

            return result;
        }

        /// <summary>
        /// Maps a country title to its code through a new CodAManager. AppException passes through
        /// unchanged; any other exception is wrapped in an AppException with key
        /// error_coda_define_titlebycode.
        /// </summary>
        public string GetCodeByTitle(string title) {
            try {
                ICodAManager reference = new CodAManager();
                return reference.GetCodeByTitle(title);
            }
            catch (AppException ex) {
                throw ex;
            }
            catch (Exception ex) {
                throw new AppException("error_coda_define_titlebycode", ex);
            }
        }

        /// <summary>
        /// Sets the Arm filter and reports whether updateList returns no rows. updateList
        /// overwrites that filter with the current arm whenever one exists, so the argument counts
        /// only when there is no current arm. The filter and the other active expressions remain
        /// set afterwards.
        /// </summary>
        public bool IsEmptyCertificateTable(Arm arm) {
            getExpression("Arm").ExpValue = arm;
            return updateList().Count == 0;
        }

        /// <summary>
        /// Passes the arm and cleanDate straight to the manager, which decides which certificates
        /// are removed.
        /// </summary>
        public void DeleteCertificates(Arm arm, DateTime cleanDate) {
            ICertificateManager manager = (ICertificateManager)getModelManager();
            manager.DeleteCertificates(arm, cleanDate);
        }

        public void CreateArchive(string uploadPath, CertificateType type) {
        }

        /// <summary>
        /// Fills the passed certificate in place and returns that same instance. It sets the
        /// current arm, the given type, blank and reference numbers, NotSigned status, the
        /// type-specific Belmevel info, the expert and the Belmevel city. Dates and countries are
        /// left as they are.
        /// </summary>
        public Certificate SimDocumentPrepare(Certificate certificate, int blankNo, string refNo, CertificateType type) {
            Arm currentArm = GlobalContextService.GetCurrentArm();
            if (currentArm == null)
                throw new AppException("error_current_armundefined");

            UserProfile currentUser = GlobalContextService.GetCurrentUser();
            if (currentUser == null)
                throw new AppException("error_current_userundefined");

            certificate.Arm = currentArm;
            certificate.CertificateType = type;
            certificate.BlankNo = blankNo;
            certificate.ReferenceNo = refNo;
            certificate.Status = (int)CertificateStatus.NotSigned;
            certificate.BelmevelInfo = certificate.CertificateType.Equals(CertificateType.EAV) ? ArmSettingsHelper.Eav_BelmevelInfo : ArmSettingsHelper.Ct3_BelmevelInfo;
            certificate.Expert = String.IsNullOrEmpty(currentArm.ArmSettings.GetString("Expert")) ? currentUser.Login : currentArm.ArmSettings.GetString("Expert");
            certificate.BelmevelCity = ArmSettingsHelper.BelmevelCity;

            return certificate;
        }

        /// <summary>
        /// Answers whether the next reference number the manager would generate for this arm and
        /// type still lies inside the configured range, counting both ends.
        /// </summary>
        public bool IsFreeReferenceNrInRange(Arm arm, CertificateType certificateType) {
            int refNrStart = 0;
            int refNrEnd = 0;
            if (certificateType.Equals(CertificateType.EAV)) {
                refNrStart = ArmSettingsHelper.Eav_ReferenceNrStart;
                refNrEnd = ArmSettingsHelper.Eav_ReferenceNrEnd;
            }
            else {
                refNrStart = ArmSettingsHelper.Ct3_ReferenceNrStart;
                refNrEnd = ArmSettingsHelper.Ct3_ReferenceNrEnd;
            }

            // A range whose start is not below its end, for example 500 to 500, throws
            // ReferenceNrGenerateException before the manager is asked.
            if (refNrStart >= refNrEnd)
                throw new ReferenceNrGenerateException("error_wrong_referencenr_range");

            int nextReferenceNr = ((ICertificateManager)getModelManager()).GenerateNextReferenceNr(arm, refNrStart, refNrEnd, certificateType);

            // With a range of 100 to 200, a next number of 200 gives true and 201 gives false.
            return (nextReferenceNr >= refNrStart && nextReferenceNr <= refNrEnd);
        }

        /// <summary>
        /// Returns nothing; the related certificates replace the action's list field.
        /// </summary>
        public void GetRelatedCertificates(Certificate certificate) {
            list = ((ICertificateManager)getModelManager()).GetRelatedCertificates(certificate);
        }

        /// <summary>
        /// Takes the manager's duplicate of certificate id and moves it to the current arm. It gets
        /// a new reference number and, when ReferBlankNr is on, a new blank number.
        /// </summary>
        public Certificate CreateDuplicateCertificate(int id, string countryIssued) {
            Arm currentArm = GlobalContextService.GetCurrentArm();
            if (currentArm == null)
                throw new AppException("error_current_armundefined");

            UserProfile currentUser = GlobalContextService.GetCurrentUser();
            if (currentUser == null)
                throw new AppException("error_current_userundefined");

            ICertificateManager cManager = (ICertificateManager)getModelManager();

            Certificate result = cManager.GetDuplicateCertificate(id);

            result.Arm = currentArm;
            int refNrStart = 0;
            int refNrEnd = 0;

            if (result.CertificateType.Equals(CertificateType.EAV)) {
                refNrStart = ArmSettingsHelper.Eav_ReferenceNrStart;
                refNrEnd = ArmSettingsHelper.Eav_ReferenceNrEnd;
            }
            else {
                refNrStart = ArmSettingsHelper.Ct3_ReferenceNrStart;
                refNrEnd = ArmSettingsHelper.Ct3_ReferenceNrEnd;
            }

            // As in GetNewModelByTemplate, the reference number is generated with "VN" for EAV and
            // "IR" for any other type.
            string codeFor = result.CertificateType.Equals(CertificateType.EAV) ? "VN" : "IR";
            result.ReferenceNo = cManager.GenerateReferenceNr(currentArm, codeFor, refNrStart, refNrEnd, result.CertificateType);
            result.BlankNo = currentArm.ArmSettings.GetBool("ReferBlankNr") ? cManager.GenerateBlankNr(currentArm, result.CertificateType) : 0;

            return result;
        }

        /// <summary>
        /// AbstractReader.Create picks a reader for the file at filePath. The parse result is
        /// stored on certificate.ExcelImportResult, and the same certificate is returned without
        /// being saved.
        /// </summary>
        public Certificate ImportCertificateFromExcel(string filePath, Certificate certificate) {
            AbstractReader reader = AbstractReader.Create(new FileInfo(filePath));
            ExcelProjectParser parser = new ExcelProjectParser(reader);
            certificate.ExcelImportResult = parser.PreformParse(certificate);

            return certificate;
        }


        /// <summary>
        /// Stores the certificate exactly as the one-argument overload does, and only then handles
        /// its attached file.
        /// </summary>
        public void SaveCertificateFromEditor(Certificate certificate, string fileName, string filePath) {
            CertificateManager cm = CertificateManager.Instance;

            bool isNew = (certificate.Id == 0);

            int idnew = 0;
            foreach (CertificateItem item in certificate.Items) {
                item.Idx = idnew;
                idnew++;
            }

            
            if (isNew) {
                setModel(certificate);
                createModel();
            }
            else {
                certificate.Modified = DateTime.Now;
                setModel(certificate);
                updateModel();
            }

            // The file is detached only when both fileName and filePath are null or empty; if
            // either has a value, SetUploadFile is called with both. AppException passes through,
            // and other exceptions are wrapped in an AppException with a fixed message text.
            if (String.IsNullOrEmpty(fileName) && String.IsNullOrEmpty(filePath)) {
                try {
                    cm.DetachFile(certificate);
                }
                catch (AppException ex) {
                    throw ex;
                }
                catch (Exception ex) {
                    throw new AppException("Ошибка при загрузке файла", ex);
                }
            }
            else {
                try {
                    cm.SetUploadFile(fileName, filePath, certificate);
                }
                catch (AppException ex) {
                    throw ex;
                }
                catch (Exception ex) {
                    throw new AppException("Ошибка при загрузке файла", ex);
                }
            }            
        }

        /// <summary>
        /// Uses the same expressions and sort fields as the on-screen list, but without the
        /// scroller.
        /// </summary>
        public IList<Certificate> GetListForExcel() {
            return CertificateManager.Instance.GetListForExcel(expressions, sortFields);
        }

        /// <summary>
        /// Returns the action's own dictionary, so a caller who changes an expression changes what
        /// the next updateList or GetListForExcel call filters on.
        /// </summary>
        public IDictionary<string, Expression> GetExpressions() {
            return expressions;
        }

        /// <summary>
        /// Resets all defaults, then narrows ReferenceNo to "VN_", the arm's index padded to three
        /// digits and six underscores, for example "VN_007______" for index 7. Unlike
        /// setDefaultExpressions, it does not check that a current arm exists.
        /// </summary>
        public void SetEavFilter() {
            setDefaultExpressions();
            getExpression("ReferenceNo").ExpValue = "VN_" + GlobalContextService.GetCurrentArm().Belmevel.Idx.ToString("000") + "______";
        }

        /// <summary>
        /// Works like SetEavFilter, but with the "IR_" prefix, for example "IR_007______".
        /// </summary>
        public void SetCt3Filter() {
            setDefaultExpressions();
            getExpression("ReferenceNo").ExpValue = "IR_" + GlobalContextService.GetCurrentArm().Belmevel.Idx.ToString("000") + "______";
        }
    }
}
