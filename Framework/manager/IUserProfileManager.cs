using System.Collections.Generic;
using JalvaTor.Framework.model;
using JalvaTor.Framework.util.enumeration;

namespace JalvaTor.Framework.manager {

    public interface IUserProfileManager : IModelManager<UserProfile> {

        IList<UserProfile> GetUserListByArm(Arm arm);

        /// <summary>
        /// Null when the workstation has no user of that login.
        /// </summary>
        UserProfile GetUserByLogin(string login, Arm arm);

        /// <summary>
        /// Replaces the user's settings with the stored ones.
        /// </summary>
        void LoadUserSettings(UserProfile userProfile);

        void SaveUserSettings(UserProfile userProfile);

        bool IsHasRole(UserProfile userProfile, UserRoleTitle role);
    }
}
