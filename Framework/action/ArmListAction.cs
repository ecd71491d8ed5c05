/*
 * Lists workstations through the shared ArmManager instance, with a single ascending sort on Idx
 * set when the action is built.
 */
using JalvaTor.Framework.manager;
using JalvaTor.Framework.model;

namespace JalvaTor.Framework.action {

    /// <summary>
    /// Every workstation, in the order of their numbers.
    /// </summary>
    public class ArmListAction : AbstractModelListAction<Arm> {

        public ArmListAction() {
            // With clear and add both true, any earlier sort fields are dropped and Idx becomes
            // the only sort.
            setSort("Idx", true, true, util.SortField.Order.ASC);
        }

        public override Arm getNewModel() {
            return new Arm();
        }

        protected override IModelManager<Arm> getModelManager() {
            return ArmManager.Instance;
        }
    }
}
