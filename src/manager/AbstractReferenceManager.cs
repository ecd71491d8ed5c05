using System.Collections.Generic;
using System.IO;
using NHibernate;
using NHibernate.Criterion;
using JalvaTor.Framework.connection;
using JalvaTor.Framework.events.InternetSyncEventArgs;
using JalvaTor.Framework.manager;
using JalvaTor.Framework.model;

namespace JalvaTor.EAV.manager {

    /// <summary>
    /// What the reference managers share: bulk insert, clearing, and the refresh from a received
    /// file, which has the form of the data files shipped in data/.
    /// </summary>
    public abstract class AbstractReferenceManager<T> : OrmModelManager<T> where T : AbstractModel {

        public void InsertNewData(IList<T> list) {
            InTransaction(session => {
                foreach (T model in list) {
                    session.Save(model);
                }
            });
        }

        public void ClearReference() {
            InTransaction(session => session.CreateQuery("delete from " + typeof(T).Name).ExecuteUpdate());
        }

        public void UpdateReference(Arm arm, ReferenceFileRecieveEventArgs e) {
            ClearReference();
            SessionManager.LoadWhenEmpty(typeof(T), File.OpenRead(e.FilePath));
        }

        /// <summary>
        /// Whether an element has the title, and the type when one is given.
        /// </summary>
        protected bool IsTitleExists(string title, uint? type) {
            using (ISession session = OpenSession()) {
                ICriteria criteria = session.CreateCriteria<T>().Add(Restrictions.Eq("Title", title));
                if (type.HasValue) {
                    criteria.Add(Restrictions.Eq("Type", type.Value));
                }
                return criteria.SetProjection(Projections.RowCount()).UniqueResult<int>() > 0;
            }
        }
    }
}
