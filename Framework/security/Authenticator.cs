using System;
using System.Security.Cryptography;
using System.Text;
using JalvaTor.Framework.events;
using JalvaTor.Framework.exception;
using JalvaTor.Framework.manager;
using JalvaTor.Framework.model;
using JalvaTor.Framework.service;
using JalvaTor.Framework.util.enumeration;

namespace JalvaTor.Framework.security {

    /// <summary>
    /// Logs a user of a workstation in, creating the workstation's first admin when allowed, and
    /// keeps the ICOD validity date in force.
    /// </summary>
    public class Authenticator {

        /// <summary>
        /// Fewer days than this left until the ICOD validity date raise IcodBeforeExpired.
        /// </summary>
        public const int ICOD_WARNING_DAYS = 10;

        public delegate void IcodBeforeExpiredEventHandler(object sender, AuthenticatorEventArgs e);
        public event IcodBeforeExpiredEventHandler IcodBeforeExpired;

        public delegate void IcodExpiredFullEventHandler(object sender, EventArgs e);
        public event IcodExpiredFullEventHandler IcodExpiredFull;

        private readonly IUserProfileManager userProfileManager = new UserProfileManager();

        public static Authenticator Instance {
            get {
                return Nested.Authenticator;
            }
        }

        /// <summary>
        /// On success the user becomes the current user and the workstation, with its stored
        /// settings, the current workstation. Throws AppLoginException when refused.
        /// </summary>
        public UserProfile Authenticate(string login, string password, Arm arm, bool enableFirstTimeLogin) {
            if (arm == null) {
                throw new AppLoginException("error_current_armundefined");
            }
            UserProfile user;
            if (enableFirstTimeLogin && userProfileManager.GetUserListByArm(arm).Count == 0) {
                if (String.IsNullOrEmpty(login) || String.IsNullOrEmpty(password)) {
                    throw new AppLoginException("error_login_empty");
                }
                user = new UserProfile { Login = login, Arm = arm, Role = UserRoleTitle.Admin, PasswordHash = Hash(login, password) };
                userProfileManager.createModel(user);
            }
            else {
                user = String.IsNullOrEmpty(login) ? null : userProfileManager.GetUserByLogin(login, arm);
                if (user == null) {
                    throw new AppLoginException("error_login_unknown_user");
                }
                if (!Hash(login, password ?? "").Equals(user.PasswordHash)) {
                    throw new AppLoginException("error_login_wrong_password");
                }
                CheckIcod(user);
            }
            GlobalContextService.SetCurrentUser(user);
            ArmManager.Instance.LoadArmSettings(arm);
            GlobalContextService.SetCurrentArm(arm);
            return user;
        }

        private void CheckIcod(UserProfile user) {
            if (!user.IcodValidTo.HasValue) {
                return;
            }
            int days = (user.IcodValidTo.Value.Date - DateTime.Today).Days;
            if (days < 0) {
                if (IcodExpiredFull != null) IcodExpiredFull(this, EventArgs.Empty);
                throw new AppLoginException("error_icod_expired");
            }
            if (days < ICOD_WARNING_DAYS && IcodBeforeExpired != null) {
                IcodBeforeExpired(this, new AuthenticatorEventArgs(days));
            }
        }

        /// <summary>
        /// The stored form of a password: SHA-256 of the login and the password, in hex.
        /// </summary>
        public static string Hash(string login, string password) {
            using (SHA256 sha = SHA256.Create()) {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(login + ":" + password));
                return BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
            }
        }

        private class Nested {
            static Nested() {
            }

            internal static readonly Authenticator Authenticator = new Authenticator();
        }
    }
}
