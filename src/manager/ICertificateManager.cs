/*
 * Declares the certificate data operations: list queries by arm, date or id, number generation and
 * uniqueness checks, status transitions, duplication and replacement, statistics, and tracking of
 * unsynchronized records. CertificateListAction reaches these operations by casting the result of
 * getModelManager to this interface.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JalvaTor.Framework.manager;
using JalvaTor.Framework.model;
using JalvaTor.EAV.models;
using JalvaTor.Framework.util;
using JalvaTor.Framework.util.enumeration;

namespace JalvaTor.EAV.manager {

    public interface ICertificateManager : IModelManager<Certificate> {

        IList<Certificate> GetListForPost(Arm arm);

        IList<Certificate> GetListByCreationDate(Arm arm, DateTime certLastDate);

        IList<Certificate> GetListForUploadInFile(Arm arm);

        Certificate GetByBlankNr(Arm arm, int blankNr);

        void DeleteCertificates(Arm arm, DateTime cleanDate);

        IList<Certificate> GetListByIdList(IList<int> list);

        /// <summary>
        /// Takes the current scroller, filter expressions and sort fields and returns a scroller
        /// whose RetList the list action uses as its result list.
        /// </summary>
        Scroller<Certificate> GetListForSearch(Scroller<Certificate> scroller,
                                        IDictionary<string, Expression> expressions,
                                        ICollection<SortField> sorts);

        Certificate DoIssue(Certificate certificate, string expert, Arm arm);

        Certificate DoCancel(Certificate certificate, string expert, Arm arm);

        Certificate DoCorrupt(Certificate certificate, string expert, Arm arm);

        Certificate GetDuplicateCertificate(int id);

        Certificate GetReplaceByCertificate(int id, string countryIssued, string supportinfoLabel);

        Certificate CreateReplaceBy(Certificate certificate, Arm arm);

        Certificate GetCertificateByRefNo(string refNo);

        Certificate DoIssueReturn(Certificate certificate, string expert, Arm arm);

        Certificate CreateDuplicateCertificate(Certificate certificate);

        void CheckForReplace(Certificate certificate);

        void DeleteCertificate(Certificate certificate);

        /// <summary>
        /// The list action calls this only when the arm's ReferBlankNr setting is on, and uses 0
        /// otherwise.
        /// </summary>
        int GenerateBlankNr(Arm arm, CertificateType certificateType);

        IList<Certificate> GetRelatedCertificates(Certificate certificate);

        /// <summary>
        /// The list action treats a result outside refNrStart to refNrEnd as the range being used
        /// up.
        /// </summary>
        int GenerateNextReferenceNr(Arm arm, int refNrStart, int refNrEnd, CertificateType certificateType);

        /// <summary>
        /// Called with a country code and the type's range from the settings; the returned string
        /// becomes ReferenceNo.
        /// </summary>
        string GenerateReferenceNr(Arm arm, string countryCodeFor, int refNrStart, int refNrEnd, CertificateType certificateType);

        Certificate UpdateSyncCertificate(Certificate model);

        int GetCountCertificatesByStatus(Arm arm, CertificateStatus status);

        Certificate GetCertificateByBlankNr(Arm arm, int blankNr);

        CertificateStat GetCertificateStat(Arm arm, bool goodsCriteriaAnd, IList<string> goodsList, IList<string> exporterList, DateTime dateFrom, DateTime dateTo);

        IList<Object[]> GetCertificatesStatusCount(Arm arm);

        Certificate GetCertificateForChanges(Arm arm, int blankNr, string refNr, int status);

        /// <summary>
        /// Before a status change, the list action calls both uniqueness checks with isNew false
        /// and rejects the change when either returns false.
        /// </summary>
        bool CheckUniqueBlankNo(int blankNo, bool isNew, CertificateType certificateType);

        /// <summary>
        /// belmevelNr is the chamber index as a three-digit string.
        /// </summary>
        bool CheckUniqueReferenceNo(string referenceNo, string belmevelNr, bool isNew);

        void ResetCertSyncStatus();

        bool IsExistsUnsync(Arm arm);

        int? GetUnsyncCount(Arm arm);

        StringBuilder GetUnsyncCertificatesToString(Arm arm);

        IList<Certificate> GetUnsyncCertificates(Arm arm);

        void FillSearchCertificate(IList<Certificate> certificates);

        /// <summary>
        /// The online transition methods receive the status the certificate had before the change,
        /// which the caller reads before the call.
        /// </summary>
        Certificate DoIssueOnline(Certificate certificate, string expert, Arm arm, CertificateStatus oldStatus);

        Certificate DoIssueReturnOnline(Certificate certificate, string expert, Arm arm, CertificateStatus oldStatus);

        Certificate CreateDuplicateCertificateOnline(Certificate certificate, Arm arm);

        void ValidateBeforeIssue(Certificate certificate);

        Certificate DoCancelOnline(Certificate certificate, string expert, Arm arm, CertificateStatus oldStatus);

        Certificate DoCorruptOnline(Certificate certificate, string expert, Arm arm, CertificateStatus oldStatus);
    }
}
