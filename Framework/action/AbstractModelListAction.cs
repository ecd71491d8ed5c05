using System;
using System.Collections.Generic;
using System.Reflection;
using JalvaTor.Framework.manager;
using JalvaTor.Framework.model;
using JalvaTor.Framework.util;
using JalvaTor.Framework.util.attribute;
using JalvaTor.Framework.util.enumeration;

namespace JalvaTor.Framework.action {

    /// <summary>
    /// List and search engine of a model: one Expression per [CriterionElement] of the model, the
    /// sort fields and the page of the list, and the model being edited.
    /// </summary>
    public abstract class AbstractModelListAction<T> where T : AbstractModel {

        protected IDictionary<string, Expression> expressions = new Dictionary<string, Expression>();
        protected ICollection<SortField> sortFields = new List<SortField>();
        protected Scroller<T> scroller = new Scroller<T>();
        protected IList<T> list = new List<T>();
        protected T model;

        protected AbstractModelListAction() {
            foreach (PropertyInfo property in typeof(T).GetProperties()) {
                foreach (CriterionElement element in property.GetCustomAttributes(typeof(CriterionElement), true)) {
                    string name = element.expressionName ?? property.Name;
                    expressions[name] = new Expression(name, property.Name, element.fieldName, element.value);
                }
            }
            setDefaultExpressions();
        }

        /// <summary>
        /// Clears every expression.
        /// </summary>
        protected virtual void setDefaultExpressions() {
            foreach (Expression expression in expressions.Values) {
                expression.ExpValue = null;
            }
        }

        /// <summary>
        /// Puts every expression back to its default.
        /// </summary>
        public void resetExpressions() {
            setDefaultExpressions();
        }

        /// <summary>
        /// A name that no attribute declares gets an equality on the property of that name.
        /// </summary>
        public Expression getExpression(string name) {
            Expression expression;
            if (!expressions.TryGetValue(name, out expression)) {
                expression = new Expression(name, name, null, Condition.EQUAL);
                expressions[name] = expression;
            }
            return expression;
        }

        /// <summary>
        /// Sorts by the field: clear drops the earlier sort fields first, add false only drops
        /// this field's sort.
        /// </summary>
        public void setSort(string field, bool clear, bool add, SortField.Order order) {
            if (clear) {
                sortFields.Clear();
            }
            foreach (SortField sort in new List<SortField>(sortFields)) {
                if (sort.Field.Equals(field)) sortFields.Remove(sort);
            }
            if (add) {
                sortFields.Add(new SortField(field, order));
            }
        }

        /// <summary>
        /// Reads the current page of the models that pass the expressions.
        /// </summary>
        protected virtual IList<T> updateList() {
            scroller = getModelManager().getModelList(scroller, expressions, sortFields);
            list = scroller.RetList;
            return list;
        }

        /// <summary>
        /// The current page, read anew.
        /// </summary>
        public IList<T> List {
            get { return updateList(); }
        }

        public Scroller<T> Scroller {
            get { return scroller; }
        }

        public T getModel() {
            return model;
        }

        public void setModel(T model) {
            this.model = model;
        }

        public void createModel() {
            model = getModelManager().createModel(model);
        }

        public void updateModel() {
            model = getModelManager().updateModel(model);
        }

        public abstract T getNewModel();

        protected abstract IModelManager<T> getModelManager();
    }
}
