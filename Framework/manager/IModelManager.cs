using System;
using System.Collections.Generic;
using JalvaTor.Framework.model;
using JalvaTor.Framework.util;

namespace JalvaTor.Framework.manager {

    /// <summary>
    /// Storage of one kind of model.
    /// </summary>
    public interface IModelManager<T> where T : AbstractModel {

        Type getModelClass();

        /// <summary>
        /// Null when no model has that id.
        /// </summary>
        T findModelById(object id);

        T createModel(T model);

        T updateModel(T model);

        void deleteModel(T model);

        /// <summary>
        /// Fills the scroller with the page of models that pass every expression whose ExpValue
        /// is set, in the order of the sorts.
        /// </summary>
        Scroller<T> getModelList(Scroller<T> scroller, IDictionary<string, Expression> expressions, ICollection<SortField> sorts);
    }
}
