using JalvaTor.Framework.model;

namespace JalvaTor.Framework.manager {

    public interface IArmManager : IModelManager<Arm> {

        /// <summary>
        /// Replaces the workstation's settings with the stored ones.
        /// </summary>
        void LoadArmSettings(Arm arm);

        void SaveArmSettings(Arm arm);
    }
}
