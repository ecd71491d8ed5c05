/*
 * Provides one shared ORM manager for CertificateSearch records, plus a lookup by id inside an
 * NHibernate session that the caller supplies.
 */
using System;
using NHibernate;
using JalvaTor.Framework.manager;
using JalvaTor.Framework.model;
using JalvaTor.EAV.models;
using JalvaTor.Framework.service;
using JalvaTor.Framework.util;

namespace JalvaTor.EAV.manager {
    public interface ICertificateSearchManager : IModelManager<CertificateSearch> {

        CertificateSearch FindModelByIdInSession(ISession session, object id);
    }

    public class CertificateSearchManager : OrmModelManager<CertificateSearch>, ICertificateSearchManager {

        /// <summary>
        /// The instance lives in the nested class. Its explicit static constructor makes C# create
        /// the instance on first access to Instance rather than earlier.
        /// </summary>
        public static CertificateSearchManager Instance {
            get {
                return Nested.CertificateSearchManager;
            }
        }

        public override Type getModelClass() {
            return typeof(CertificateSearch);
        }

        public CertificateSearch FindModelByIdInSession(ISession session, object id) {
            // The id is first converted to the type of the Id property, so the string "42" becomes
            // 42 when Id is an int. It is then loaded through the caller's session.
            object id1 = Convert.ChangeType(id, typeof(CertificateSearch).GetProperty("Id").PropertyType);
            return session.Get<CertificateSearch>(id1);
        }

        private class Nested {
            static Nested() {
            }

            internal static readonly CertificateSearchManager CertificateSearchManager = new CertificateSearchManager();
        }
    }
}
