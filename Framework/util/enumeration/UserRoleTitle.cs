/*
 * The two roles a user can hold, stored as 0 and 1.
 */
namespace JalvaTor.Framework.util.enumeration {

    public enum UserRoleTitle {
        User = 0,
        Admin = 1
    }
}
