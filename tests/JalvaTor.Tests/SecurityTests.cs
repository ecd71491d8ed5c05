/*
 * Exercises the authenticator and the settings managers against the user table. Each test instance
 * resets USERPROFILE in a field initializer and adds its users with hashed passwords. The login
 * tests check who ends up as current user in GlobalContextService, the messages carried by
 * refusals, and the ICOD warning and expiry events, which are attached to the singleton
 * Authenticator and removed again in finally. The last test stores arm and user settings, changes
 * them in memory, and expects loading to bring back the stored values.
 */
using System;
using System.Collections.Generic;
using JalvaTor.Framework.events;
using JalvaTor.Framework.exception;
using JalvaTor.Framework.manager;
using JalvaTor.Framework.model;
using JalvaTor.Framework.security;
using JalvaTor.Framework.service;
using JalvaTor.Framework.util.enumeration;
using Xunit;

namespace JalvaTor.Tests {

    [Collection("db")]
    public class SecurityTests {

        /// <summary>
        /// Runs for every test, since xUnit creates a new instance of the class per test.
        /// </summary>
        private readonly Arm arm = DatabaseFixture.Reset("USERPROFILE");
        private readonly UserProfileManager users = new UserProfileManager();

        private UserProfile AddUser(string login, string password, DateTime? icod) {
            return users.createModel(new UserProfile { Login = login, Arm = arm, Role = UserRoleTitle.User, PasswordHash = Authenticator.Hash(login, password), IcodValidTo = icod });
        }

        [Fact]
        public void FirstLogin_CreatesTheAdminAndLogsIn() {
            // The first-login branch still refuses an empty login.
            Assert.Throws<AppLoginException>(() => Authenticator.Instance.Authenticate("", "secret", arm, true));

            UserProfile admin = Authenticator.Instance.Authenticate("admin", "secret", arm, true);

            IList<UserProfile> stored = users.GetUserListByArm(arm);
            Assert.Single(stored);
            Assert.Equal("admin", stored[0].Login);
            Assert.True(users.IsHasRole(stored[0], UserRoleTitle.Admin));
            // Only a hash of the password is stored, never the password itself.
            Assert.NotEqual("secret", stored[0].PasswordHash);
            // A successful login makes the returned profile the current user and the given arm the
            // current arm.
            Assert.Same(admin, GlobalContextService.GetCurrentUser());
            Assert.Equal(arm.Id, GlobalContextService.GetCurrentArm().Id);
            // Once there is a user, the first-login branch checks the password like any other.
            Assert.Throws<AppLoginException>(() => Authenticator.Instance.Authenticate("admin", "other", arm, true));
        }

        [Fact]
        public void Login_RefusesAWrongPasswordAndAnUnknownLogin() {
            AddUser("expert", "pw", null);
            AppLoginException wrong = Assert.Throws<AppLoginException>(() => Authenticator.Instance.Authenticate("expert", "bad", arm, false));
            // The two refusals carry different messages, so callers can tell a wrong password from
            // an unknown login.
            Assert.Equal("error_login_wrong_password", wrong.Message);
            AppLoginException unknown = Assert.Throws<AppLoginException>(() => Authenticator.Instance.Authenticate("nobody", "pw", arm, false));
            Assert.Equal("error_login_unknown_user", unknown.Message);
            // Neither refusal leaves a current user behind.
            Assert.Null(GlobalContextService.GetCurrentUser());

            Assert.Equal("expert", Authenticator.Instance.Authenticate("expert", "pw", arm, false).Login);
        }

        [Fact]
        public void Login_WarnsBeforeTheIcodDateAndRefusesAfterIt() {
            AddUser("soon", "pw", DateTime.Today.AddDays(5));
            AddUser("late", "pw", DateTime.Today.AddDays(-1));
            int? warnedDays = null;
            bool expired = false;
            Authenticator.IcodBeforeExpiredEventHandler warn = (s, e) => warnedDays = e.Days;
            Authenticator.IcodExpiredFullEventHandler refuse = (s, e) => expired = true;
            Authenticator.Instance.IcodBeforeExpired += warn;
            // The Authenticator is a shared singleton; the handlers are removed in finally so they
            // do not fire in other tests.
            Authenticator.Instance.IcodExpiredFull += refuse;
            try {
                Assert.Equal("soon", Authenticator.Instance.Authenticate("soon", "pw", arm, false).Login);
                // The warning reports the days left until IcodValidTo: five here.
                Assert.Equal(5, warnedDays);

                // Cleared so the check below shows the refused login set no current user, rather
                // than "soon" still being current.
                GlobalContextService.SetCurrentUser(null);
                Assert.Throws<AppLoginException>(() => Authenticator.Instance.Authenticate("late", "pw", arm, false));
                Assert.True(expired);
                Assert.Null(GlobalContextService.GetCurrentUser());
            }
            finally {
                Authenticator.Instance.IcodBeforeExpired -= warn;
                Authenticator.Instance.IcodExpiredFull -= refuse;
            }
        }

        [Fact]
        public void Settings_AreSavedAndLoadedForTheArmAndTheUser() {
            UserProfile user = AddUser("expert", "pw", null);
            // The path contains a ";" and must still read back whole after the round trip.
            arm.ArmSettings.SetString("ArchiveFilePath", "/tmp/arch;ive");
            arm.ArmSettings.SetBool("CreateArchWhenFinished", true);
            ArmManager.Instance.SaveArmSettings(arm);
            user.UserSettings.ItemCountOnPage = 100;
            users.SaveUserSettings(user);

            arm.ArmSettings.SetString("ArchiveFilePath", "changed");
            // Loading overwrites the in-memory "changed" value with the stored one.
            ArmManager.Instance.LoadArmSettings(arm);
            Assert.Equal("/tmp/arch;ive", arm.ArmSettings.GetString("ArchiveFilePath"));
            Assert.True(arm.ArmSettings.GetBool("CreateArchWhenFinished"));

            user.UserSettings.ItemCountOnPage = 1000;
            // Loading restores 100 over the unsaved 1000.
            users.LoadUserSettings(user);
            Assert.Equal(100, user.UserSettings.ItemCountOnPage);
        }
    }
}
