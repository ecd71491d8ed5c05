/*
 * Brings the contragent reference up to date with the stored certificates. FillContragentList
 * reads the distinct sender/recipient pairs, then looks up each non-empty name by title and type
 * and inserts it when it is absent.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using JalvaTor.EAV.models;

namespace JalvaTor.EAV.manager {

    /// <summary>
    /// The exporters (type 0) and importers (type 1) of the reference.
    /// </summary>
    public class ContragentManager : AbstractReferenceManager<Contragent>, IContragentManager {

        public Contragent InsertNew(string value, uint type) {
            return createModel(new Contragent { Title = value, Type = type });
        }

        /// <summary>
        /// Adds every exporter and importer of the stored certificates that the reference lacks.
        /// </summary>
        public void FillContragentList() {
            IList<object[]> pairs;
            // The pairs are read in full before the session closes, so the lookups and inserts
            // below run outside it.
            using (ISession session = OpenSession()) {
                pairs = session.CreateQuery("select distinct c.Sender, c.Recipient from Certificate c").List<object[]>();
            }
            foreach (object[] pair in pairs) {
                // type is also the column index: pair[0], the sender, goes in as type 0, and
                // pair[1], the recipient, as type 1.
                for (uint type = 0; type <= 1; type++) {
                    string title = (string)pair[type];
                    if (!String.IsNullOrEmpty(title) && !IsElementByTitleExists(title, type)) {
                        InsertNew(title, type);
                    }
                }
            }
        }

        public void Clear() {
            ClearReference();
        }

        public bool IsElementByTitleExists(string title, uint type) {
            return IsTitleExists(title, type);
        }
    }
}
