/*
 * Maps a user to the USERPROFILE table, tied to one workstation by the not-null ARM column.
 * Settings is the column text, rebuilt on every read from a UserSettings object that is created
 * with default values on first use.
 */
using System;
using NHibernate.Mapping.Attributes;
using JalvaTor.Framework.util.enumeration;

namespace JalvaTor.Framework.model {

    /// <summary>
    /// A user of a workstation. Only a hash of the password is stored; the ICOD validity date,
    /// when set, limits the logins.
    /// </summary>
    [Class(Table = "USERPROFILE", NameType = typeof(UserProfile), Lazy = false)]
    public class UserProfile : AbstractModel {

        private UserSettings userSettings;

        [Id(0, Name = "Id", TypeType = typeof(int), Column = "ID")]
        [Generator(1, Class = "increment")]
        public virtual int Id { get; set; }

        [Property(0, Column = "LOGIN", Length = 100)]
        public virtual string Login { get; set; }

        [ManyToOne(0, ClassType = typeof(Arm), Column = "ARM", NotNull = true)]
        public virtual Arm Arm { get; set; }

        [Property(0, Column = "ROLE")]
        public virtual UserRoleTitle Role { get; set; }

        /// <summary>
        /// Holds Authenticator.Hash of the login and the password, so changing Login alone makes
        /// the stored hash stop matching.
        /// </summary>
        [Property(0, Column = "PASSWORDHASH", Length = 100)]
        public virtual string PasswordHash { get; set; }

        /// <summary>
        /// Null means no validity limit; Authenticator compares only the date part of this value
        /// against today.
        /// </summary>
        [Property(0, Column = "ICODVALIDTO")]
        public virtual DateTime? IcodValidTo { get; set; }

        [Property(0, Column = "SETTINGS", Length = 1000)]
        public virtual string Settings {
            // Reads through UserSettings rather than the field, so a user with no stored settings
            // still writes the default values instead of null.
            get { return UserSettings.ToString(); }
            // Null or malformed text yields the default item count and font size.
            set { userSettings = new UserSettings(value); }
        }

        public virtual UserSettings UserSettings {
            get { return userSettings ?? (userSettings = new UserSettings(null)); }
            set { userSettings = value; }
        }

        public override string getDescription() {
            return Login + "(" + Id + ")";
        }
    }
}
