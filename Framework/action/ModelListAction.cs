/*
 * Lists any model whose manager is chosen once, in the constructor. It is the type named by the
 * model's ManagerClass attribute, or otherwise an OrmModelManager over the model, and new models
 * come from T's parameterless constructor.
 */
using System;
using JalvaTor.Framework.manager;
using JalvaTor.Framework.model;
using JalvaTor.Framework.util.attribute;

namespace JalvaTor.Framework.action {

    /// <summary>
    /// The list of a model whose [ManagerClass] names its manager.
    /// </summary>
    public class ModelListAction<T> : AbstractModelListAction<T> where T : AbstractModel, new() {

        private readonly IModelManager<T> manager;

        public ModelListAction() {
            ManagerClassAttribute attribute = (ManagerClassAttribute)Attribute.GetCustomAttribute(typeof(T), typeof(ManagerClassAttribute));
            // Activator.CreateInstance needs a public parameterless constructor on the named type,
            // and the cast fails if that type does not implement IModelManager<T>.
            manager = attribute != null ? (IModelManager<T>)Activator.CreateInstance(attribute.manager) : new OrmModelManager<T>();
        }

        public override T getNewModel() {
            return new T();
        }

        protected override IModelManager<T> getModelManager() {
            return manager;
        }
    }
}
