/*
 * Finds the users of a workstation by criteria and reads or writes their settings column
 * separately. Each query runs in a session that is opened and closed within the call.
 */
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using JalvaTor.Framework.model;
using JalvaTor.Framework.util.enumeration;

namespace JalvaTor.Framework.manager {

    public class UserProfileManager : OrmModelManager<UserProfile>, IUserProfileManager {

        public IList<UserProfile> GetUserListByArm(Arm arm) {
            using (ISession session = OpenSession()) {
                // The users of the given workstation come back in ascending Login order.
                return session.CreateCriteria<UserProfile>()
                    .Add(Restrictions.Eq("Arm", arm))
                    .AddOrder(Order.Asc("Login"))
                    .List<UserProfile>();
            }
        }

        public UserProfile GetUserByLogin(string login, Arm arm) {
            using (ISession session = OpenSession()) {
                // UniqueResult returns null when no row matches and throws when more than one user
                // of the workstation has that login.
                return session.CreateCriteria<UserProfile>()
                    .Add(Restrictions.Eq("Arm", arm))
                    .Add(Restrictions.Eq("Login", login))
                    .UniqueResult<UserProfile>();
            }
        }

        public void LoadUserSettings(UserProfile userProfile) {
            // Reads the stored row afresh. With no stored row, assigning null to Settings builds a
            // UserSettings with the default values.
            UserProfile stored = findModelById(userProfile.Id);
            userProfile.Settings = stored != null ? stored.Settings : null;
        }

        public void SaveUserSettings(UserProfile userProfile) {
            InTransaction(session => session.Get<UserProfile>(userProfile.Id).Settings = userProfile.Settings);
        }

        public bool IsHasRole(UserProfile userProfile, UserRoleTitle role) {
            // A null user has no role, so this returns false rather than throwing.
            return userProfile != null && userProfile.Role == role;
        }
    }
}
