using JalvaTor.Framework.model;
using JalvaTor.Framework.util;

namespace JalvaTor.Framework.service {

    /// <summary>
    /// What the whole program shares: the current workstation, the logged-in user and the
    /// resource manager of the user-facing texts.
    /// </summary>
    public static class GlobalContextService {

        private static Arm currentArm;
        private static UserProfile currentUser;
        private static IGlobalResourceManager globalResourceManager;

        public static Arm GetCurrentArm() {
            return currentArm;
        }

        public static void SetCurrentArm(Arm arm) {
            currentArm = arm;
        }

        public static UserProfile GetCurrentUser() {
            return currentUser;
        }

        public static void SetCurrentUser(UserProfile user) {
            currentUser = user;
        }

        public static IGlobalResourceManager GetGlobalResourseManager() {
            return globalResourceManager;
        }

        public static void SetGlobalResourseManager(IGlobalResourceManager manager) {
            globalResourceManager = manager;
        }
    }
}
