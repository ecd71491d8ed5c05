/*
 * Implements model storage over NHibernate for one model type. Each public method opens a session
 * from SessionManager and disposes it before returning. Writes go through InTransaction, which
 * commits only when the work returns without throwing. getModelList builds a criteria from the
 * expressions that are set, then FillScroller counts, orders and pages it and stores the page in
 * the caller's scroller.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using JalvaTor.Framework.connection;
using JalvaTor.Framework.model;
using JalvaTor.Framework.util;
using JalvaTor.Framework.util.enumeration;
using Expression = JalvaTor.Framework.util.Expression;

namespace JalvaTor.Framework.manager {

    /// <summary>
    /// IModelManager over NHibernate: every call runs in a session of its own, so the models it
    /// returns are detached and fully loaded.
    /// </summary>
    public class OrmModelManager<T> : IModelManager<T> where T : AbstractModel {

        public virtual Type getModelClass() {
            return typeof(T);
        }

        protected ISession OpenSession() {
            return SessionManager.OpenSession();
        }

        public virtual T findModelById(object id) {
            using (ISession session = OpenSession()) {
                // The id is converted to the mapped identifier type first, because Get needs a
                // matching type. For example, the string "5" becomes the int 5 for a model mapped
                // with an int Id.
                Type idType = session.SessionFactory.GetClassMetadata(getModelClass()).IdentifierType.ReturnedClass;
                return (T)session.Get(getModelClass(), Convert.ChangeType(id, idType));
            }
        }

        /// <summary>
        /// Runs the work in a session and transaction of its own and commits it.
        /// </summary>
        protected void InTransaction(Action<ISession> work) {
            using (ISession session = OpenSession())
            using (ITransaction tx = session.BeginTransaction()) {
                // If work throws, Commit is skipped and disposing the transaction rolls it back.
                work(session);
                tx.Commit();
            }
        }

        public virtual T createModel(T model) {
            // Save assigns the generated id onto the passed model, which is returned as the same
            // object.
            InTransaction(session => session.Save(model));
            return model;
        }

        public virtual T updateModel(T model) {
            InTransaction(session => session.Update(model));
            return model;
        }

        public virtual void deleteModel(T model) {
            InTransaction(session => session.Delete(model));
        }

        public virtual Scroller<T> getModelList(Scroller<T> scroller, IDictionary<string, Expression> expressions, ICollection<SortField> sorts) {
            using (ISession session = OpenSession()) {
                ICriteria criteria = session.CreateCriteria(getModelClass());
                // A null dictionary means no restrictions, so every row of the type is counted and
                // listed.
                if (expressions != null) {
                    ApplyExpressions(criteria, expressions.Values);
                }
                return FillScroller(criteria, scroller, sorts);
            }
        }

        /// <summary>
        /// Counts the rows of the criteria, then reads the scroller's page of them in sort order.
        /// A page past the end becomes the last page.
        /// </summary>
        protected static Scroller<T> FillScroller(ICriteria criteria, Scroller<T> scroller, ICollection<SortField> sorts) {
            // The count runs before orders and paging are added, so the total covers every
            // matching row, not just the page.
            scroller.TotalCount = CriteriaTransformer.TransformToRowCount(criteria).UniqueResult<int>();
            if (sorts != null) {
                foreach (SortField sort in sorts) {
                    criteria.AddOrder(sort.SortOrder == SortField.Order.ASC ? Order.Asc(sort.Field) : Order.Desc(sort.Field));
                }
            }
            if (scroller.PageSize > 0) {
                // Clamps the page into range. If PageCount is 3, a requested page 5 becomes 2 and
                // a negative page becomes 0; when PageCount is 0, the Max keeps the page at 0.
                scroller.Page = Math.Max(0, Math.Min(scroller.Page, scroller.PageCount - 1));
                // Pages are zero-based: page 2 of size 20 starts at row 40 and reads at most 20
                // rows. A PageSize of 0 or less skips paging and returns every row.
                criteria.SetFirstResult(scroller.Page * scroller.PageSize).SetMaxResults(scroller.PageSize);
            }
            scroller.RetList = criteria.List<T>();
            return scroller;
        }

        /// <summary>
        /// Adds a restriction for every expression whose ExpValue is set, by its Condition.
        /// </summary>
        public static void ApplyExpressions(ICriteria criteria, IEnumerable<Expression> expressions) {
            foreach (Expression e in expressions) {
                // An unset value leaves the expression out; this is how setDefaultExpressions in
                // the list action turns every filter off.
                if (e.ExpValue == null) {
                    continue;
                }
                switch (e.Condition) {
                    case Condition.EQUAL:
                    // CONST matches by equality in the same way as EQUAL.
                    case Condition.CONST:
                        criteria.Add(Restrictions.Eq(e.Property, e.ExpValue));
                        break;
                    case Condition.EQUAL_IGNORE_CASE:
                        criteria.Add(Restrictions.Eq(e.Property, e.ExpValue).IgnoreCase());
                        break;
                    case Condition.FROM:
                        criteria.Add(Restrictions.Ge(e.Property, e.ExpValue));
                        break;
                    case Condition.TO:
                        criteria.Add(Restrictions.Le(e.Property, e.ExpValue));
                        break;
                    case Condition.LIKE:
                        // A case-insensitive prefix match: a value ab matches abc and ABx but not
                        // xab.
                        criteria.Add(Restrictions.InsensitiveLike(e.Property, e.ExpValue.ToString(), MatchMode.Start));
                        break;
                    case Condition.LIKE_PATTERN:
                        // The value is passed as given, so any % or _ wildcards in it act as a SQL
                        // LIKE pattern.
                        criteria.Add(Restrictions.Like(e.Property, e.ExpValue));
                        break;
                    case Condition.SUBSTRING:
                        // A case-insensitive match of the value anywhere in the property.
                        criteria.Add(Restrictions.InsensitiveLike(e.Property, e.ExpValue.ToString(), MatchMode.Anywhere));
                        break;
                    case Condition.NOT_NULL:
                        // Only a boxed true adds IS NOT NULL; false or any other set value adds no
                        // restriction.
                        if (true.Equals(e.ExpValue)) criteria.Add(Restrictions.IsNotNull(e.Property));
                        break;
                }
            }
        }
    }
}
