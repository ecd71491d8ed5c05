/*
 * Stores workstations through OrmModelManager and reads or writes their settings column
 * separately, each call in a session of its own.
 */
using NHibernate;
using JalvaTor.Framework.model;

namespace JalvaTor.Framework.manager {

    public class ArmManager : OrmModelManager<Arm>, IArmManager {

        public static ArmManager Instance {
            get {
                return Nested.ArmManager;
            }
        }

        public void LoadArmSettings(Arm arm) {
            Arm stored = findModelById(arm.Id);
            arm.Settings = stored != null ? stored.Settings : null;
        }

        public void SaveArmSettings(Arm arm) {
            // Loads the stored workstation and changes only its Settings. Commit flushes that one
            // change, so the other stored columns are left as they are.
            InTransaction(session => session.Get<Arm>(arm.Id).Settings = arm.Settings);
        }

        private class Nested {
            static Nested() {
            }

            internal static readonly ArmManager ArmManager = new ArmManager();
        }
    }
}
