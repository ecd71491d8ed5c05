/*
 * Drives the real login window through its controls: fills in login and password, clicks the
 * button, and collects the texts of any message boxes that open. The constructor resets the
 * certificate and user tables, stores an archive path in the arm settings and makes the arm
 * current, so a successful login opens the main window without the settings dialog. Each test then
 * checks the stored users, the current user, whether the main window opened and, where asked, the
 * archive file. Every test disposes the main windows and the login form in finally, so no form
 * stays open for the next test.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JalvaTor.EAV.Forms;
using JalvaTor.Framework.manager;
using JalvaTor.Framework.model;
using JalvaTor.Framework.security;
using JalvaTor.Framework.service;
using JalvaTor.Framework.util.enumeration;
using Xunit;

namespace JalvaTor.Tests {

    [Collection("db")]
    public class LoginFormTests {

        private readonly Arm arm;
        private readonly UserProfileManager users = new UserProfileManager();

        public LoginFormTests() {
            arm = DatabaseFixture.Reset("CERTIFICATE_ITEM", "CERTIFICATE", "USERPROFILE");
            // With an archive path stored the main window opens without the settings dialog.
            arm.ArmSettings.SetString("ArchiveFilePath", Path.GetTempPath());
            ArmManager.Instance.SaveArmSettings(arm);
            GlobalContextService.SetCurrentArm(arm);
        }

        /// <summary>
        /// Every user gets role User and password "pw"; a null icod sets no ICOD date, and such a
        /// user logs in without any message.
        /// </summary>
        private void AddUser(string login, DateTime? icod) {
            users.createModel(new UserProfile { Login = login, Arm = arm, Role = UserRoleTitle.User, PasswordHash = Authenticator.Hash(login, "pw"), IcodValidTo = icod });
        }

        /// <summary>
        /// Types the login and password into the window as shown and presses the login button.
        /// </summary>
        private static string[] Login(FrmLogin login, string user, string password) {
            // The combo either allows only picking from its list or also takes typed text; when it
            // only allows picking, SelectedValue must equal a listed login, otherwise the text is
            // typed as is.
            ComboBox cbLogin = Ui.Find<ComboBox>(login, "cbLogin");
            if (cbLogin.DropDownStyle == ComboBoxStyle.DropDownList) {
                cbLogin.SelectedValue = user;
            }
            else {
                cbLogin.Text = user;
            }
            Ui.Find<MaskedTextBox>(login, "tbPassword").Text = password;
            // The returned array holds the message box texts in the order they appeared; an empty
            // array means the login went through without any.
            return Ui.Messages(() => Ui.Find<Button>(login, "btnLogin").PerformClick()).ToArray();
        }

        private static FrmMainForm MainWindow() {
            // Null when no main window is open; SingleOrDefault throws if two are open.
            return Application.OpenForms.OfType<FrmMainForm>().SingleOrDefault();
        }

        private static void CloseAll(FrmLogin login) {
            // ToList copies the forms first, since disposing one removes it from OpenForms while
            // it is being enumerated.
            foreach (FrmMainForm main in Application.OpenForms.OfType<FrmMainForm>().ToList()) {
                main.Dispose();
            }
            login.Dispose();
        }

        [Fact]
        public void FirstLogin_CreatesTheAdminAndOpensTheMainWindow() {
            // With the user table empty, this form is built with false, unlike the other tests,
            // and the first login creates the user it names.
            FrmLogin login = new FrmLogin(false);
            login.Show();
            try {
                // An empty login is refused with a message and nothing is stored.
                Assert.Equal(new[] { "Необходимо указать логин и пароль администратора." }, Login(login, "", "secret"));
                Assert.Empty(Login(login, "admin", "secret"));
                UserProfile admin = users.GetUserListByArm(arm).Single();
                Assert.Equal("admin", admin.Login);
                Assert.Equal(UserRoleTitle.Admin, admin.Role);
                Assert.NotNull(MainWindow());
                // After a successful login the login form disposes itself.
                Assert.True(login.IsDisposed);
            }
            finally {
                CloseAll(login);
            }
        }

        [Fact]
        public void Login_ListsTheUsersRefusesAWrongPasswordAndArchivesBeforeStart() {
            AddUser("expert", null);
            AddUser("other", null);
            arm.ArmSettings.SetBool("CreateArchWhenStart", true);
            ArmManager.Instance.SaveArmSettings(arm);
            // Deleted up front so that its existence afterwards proves the archive was written
            // during this login.
            string archive = Path.Combine(Path.GetTempPath(), "EAV_CT3_007_03.zip");
            File.Delete(archive);
            FrmLogin login = new FrmLogin(true);
            login.Show();
            try {
                // The combo's data source lists the stored users of the arm in this order.
                Assert.Equal(new[] { "expert", "other" }, ((System.Collections.Generic.IList<UserProfile>)Ui.Find<ComboBox>(login, "cbLogin").DataSource).Select(u => u.Login).ToArray());
                Assert.Equal(new[] { "Неверный пароль." }, Login(login, "expert", "wrong"));
                Assert.Null(GlobalContextService.GetCurrentUser());
                Assert.Null(MainWindow());
                // A refused login sets no current user, opens no main window and writes no
                // archive; the archive appears only after the correct password.
                Assert.False(File.Exists(archive));

                Assert.Empty(Login(login, "expert", "pw"));
                Assert.Equal("expert", GlobalContextService.GetCurrentUser().Login);
                Assert.NotNull(MainWindow());
                Assert.True(File.Exists(archive));
            }
            finally {
                CloseAll(login);
            }
        }

        [Fact]
        public void Login_WarnsBeforeTheIcodDateAndRefusesAfterIt() {
            // "late" expired two days ago and "soon" expires in three days, the number the warning
            // text is expected to contain.
            AddUser("late", DateTime.Today.AddDays(-2));
            AddUser("soon", DateTime.Today.AddDays(3));
            FrmLogin login = new FrmLogin(true);
            login.Show();
            try {
                string[] refused = Login(login, "late", "pw");
                Assert.Contains("Срок действия ИКОД истёк. Обратитесь к администратору.", refused);
                Assert.Null(MainWindow());

                // The warning is shown but the login still goes through, unlike the expired case
                // above.
                Assert.Contains("Срок действия ИКОД истекает через 3 дн. Обратитесь к администратору.", Login(login, "soon", "pw"));
                Assert.Equal("soon", GlobalContextService.GetCurrentUser().Login);
                Assert.NotNull(MainWindow());
            }
            finally {
                CloseAll(login);
            }
        }
    }
}
