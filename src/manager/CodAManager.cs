/*
 * Looks up reference countries with NHibernate criteria queries; each method opens its own session
 * and closes it before returning, so the entities come back detached.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using JalvaTor.EAV.models;

namespace JalvaTor.EAV.manager {

    public class CodAManager : AbstractReferenceManager<Acod>, ICodAManager {

        /// <summary>
        /// Null when no country has that title.
        /// </summary>
        public string GetCodeByTitle(string title) {
            using (ISession session = OpenSession()) {
                // Matches the whole title and ignores case. SetMaxResults(1) keeps UniqueResult
                // from throwing on duplicate titles, and which duplicate is returned is not
                // ordered.
                Acod acod = session.CreateCriteria<Acod>().Add(Restrictions.Eq("Title", title).IgnoreCase()).SetMaxResults(1).UniqueResult<Acod>();
                return acod != null ? acod.Code : null;
            }
        }

        public IList<Acod> GetAcodByTitleMask(string title) {
            using (ISession session = OpenSession()) {
                // MatchMode.Anywhere finds the mask anywhere in the title, in any case, so "rus"
                // matches every title containing it; results are sorted by title.
                return session.CreateCriteria<Acod>().Add(Restrictions.InsensitiveLike("Title", title, MatchMode.Anywhere)).AddOrder(Order.Asc("Title")).List<Acod>();
            }
        }

        public Acod GetAcodByCode(string code) {
            using (ISession session = OpenSession()) {
                return session.CreateCriteria<Acod>().Add(Restrictions.Eq("Code", code)).SetMaxResults(1).UniqueResult<Acod>();
            }
        }
    }
}
