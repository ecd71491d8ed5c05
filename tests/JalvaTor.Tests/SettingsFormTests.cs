/*
 * Drives the settings window through its controls and checks what reaches the stored arm and user.
 * The constructor resets the tables, stores an archive path and logs in through the first-login
 * branch, which creates and makes current an admin. Stored() rereads the arm from the database by
 * the current arm's Id, so assertions see what was saved rather than what the form holds in
 * memory. The tests cover which fields a plain user may change, range validation, archive folder
 * checks through a private method, and when the item count event fires.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using JalvaTor.EAV.Forms.admin;
using JalvaTor.Framework.exception;
using JalvaTor.Framework.manager;
using JalvaTor.Framework.model;
using JalvaTor.Framework.security;
using JalvaTor.Framework.service;
using JalvaTor.Framework.util.enumeration;
using Xunit;

namespace JalvaTor.Tests {

    [Collection("db")]
    public class SettingsFormTests {

        private readonly Arm arm;

        public SettingsFormTests() {
            arm = DatabaseFixture.Reset("CERTIFICATE_ITEM", "CERTIFICATE", "USERPROFILE");
            arm.ArmSettings.SetString("ArchiveFilePath", Path.GetTempPath());
            ArmManager.Instance.SaveArmSettings(arm);
            // With the user table just emptied, this login creates "admin" with password "pw" and
            // makes that user current.
            Authenticator.Instance.Authenticate("admin", "pw", arm, true);
        }

        private static FrmSettings Open() {
            FrmSettings settings = new FrmSettings();
            settings.Show();
            return settings;
        }

        private static string[] Save(FrmSettings settings) {
            // Clicks Save and returns the texts of any message boxes it opened; an empty array
            // means the save went through.
            return Ui.Messages(() => Ui.Find<Button>(settings, "btnSave").PerformClick()).ToArray();
        }

        private static Arm Stored() {
            // Rereads the arm from the store by the current arm's Id.
            return ArmManager.Instance.findModelById(GlobalContextService.GetCurrentArm().Id);
        }

        [Fact]
        public void Settings_LetOnlyTheAdminChangeRangesAndArchive() {
            FrmSettings admin = Open();
            Assert.True(Ui.Find<TextBox>(admin, "tbPath").Enabled);
            Assert.True(Ui.Find<MaskedTextBox>(admin, "tbEavReferenceStart").Enabled);
            admin.Dispose();

            // A second user with role User takes over as current user on the next line.
            new UserProfileManager().createModel(new UserProfile { Login = "user", Arm = arm, Role = UserRoleTitle.User, PasswordHash = Authenticator.Hash("user", "pw") });
            Authenticator.Instance.Authenticate("user", "pw", arm, false);
            FrmSettings user = Open();
            Assert.False(Ui.Find<TextBox>(user, "tbPath").Enabled);
            Assert.False(Ui.Find<MaskedTextBox>(user, "tbEavReferenceEnds").Enabled);
            Assert.False(Ui.Find<CheckBox>(user, "cbReferBlankNr").Enabled);
            // The range field is disabled for this user; text typed into it anyway is not saved,
            // so Ct3_ReferenceNrEnd stays 0.
            Ui.Find<MaskedTextBox>(user, "tbCt3ReferenceEnds").Text = "000900";
            Ui.Find<TextBox>(user, "tbExpert").Text = " Sidorov ";
            Assert.Empty(Save(user));
            // The expert name is stored trimmed.
            Assert.Equal("Sidorov", Stored().ArmSettings.GetString("Expert"));
            Assert.Equal(0, Stored().ArmSettings.GetInt("Ct3_ReferenceNrEnd"));
            // A successful save closes and disposes the form.
            Assert.True(user.IsDisposed);
        }

        [Fact]
        public void Settings_RefuseAWrongRangeAndStoreAGoodOne() {
            FrmSettings settings = Open();
            try {
                Ui.Find<MaskedTextBox>(settings, "tbEavReferenceStart").Text = "abc";
                // A start that is not a number is refused with a message.
                Assert.Equal(new[] { "Неверное начало диапазона номеров." }, Save(settings));
                Ui.Find<MaskedTextBox>(settings, "tbEavReferenceStart").Text = "000500";
                Ui.Find<MaskedTextBox>(settings, "tbEavReferenceEnds").Text = "000100";
                // A start of 500 above an end of 100 is refused; the form stays open and nothing
                // is stored, so the stored start is still 0.
                Assert.Equal(new[] { "Начало диапазона номеров больше его конца." }, Save(settings));
                Assert.False(settings.IsDisposed);
                Assert.Equal(0, Stored().ArmSettings.GetInt("Eav_ReferenceNrStart"));

                Ui.Find<MaskedTextBox>(settings, "tbEavReferenceEnds").Text = "000900";
                Assert.Empty(Save(settings));
                Assert.Equal(500, Stored().ArmSettings.GetInt("Eav_ReferenceNrStart"));
                Assert.Equal(900, Stored().ArmSettings.GetInt("Eav_ReferenceNrEnd"));
                // Storing a new EAV range records the current year for EAV only; the CT_3 year
                // stays 0.
                Assert.Equal(DateTime.Now.Year, Stored().ArmSettings.GetInt("Eav_RangeModifyYear"));
                Assert.Equal(0, Stored().ArmSettings.GetInt("Ct3_RangeModifyYear"));
            }
            finally {
                settings.Dispose();
            }
        }

        [Fact]
        public void Settings_CheckTheArchiveFolderAndCannotCloseWithoutOne() {
            FrmSettings settings = Open();
            // ValidateArchivePath is private, so it is called through reflection; Invoke wraps
            // what it throws in a TargetInvocationException, which check unwraps to return the
            // message, or null when the folder passes.
            MethodInfo validate = typeof(FrmSettings).GetMethod("ValidateArchivePath", BindingFlags.NonPublic | BindingFlags.Instance);
            Func<string, string> check = folder => {
                try {
                    validate.Invoke(settings, new object[] { "", folder });
                    return null;
                }
                catch (TargetInvocationException e) {
                    return ((AppException)e.InnerException).Message;
                }
            };
            string withArchive = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "eav-with-archive")).FullName;
            // A folder that already holds an archive file is refused.
            File.WriteAllText(Path.Combine(withArchive, "EAV_CT3_007_03.zip"), "");
            Assert.Equal("error_new_archive_folder_path_contain_archive", check(withArchive));
            Assert.Equal("error_archivedir_notfound", check(Path.Combine(withArchive, "missing")));
            Assert.Equal("error_archive_folder_path_isempty", check(""));
            // An existing empty folder passes the check.
            Assert.Null(check(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "eav-empty-folder")).FullName));

            GlobalContextService.GetCurrentArm().ArmSettings.SetString("ArchiveFilePath", null);
            // With no archive path on the current arm, closing shows a message and the form stays
            // open.
            Assert.Equal(new[] { "Необходимо указать путь для сохранения архивной копии базы данных" }, Ui.Messages(settings.Close).ToArray());
            Assert.False(settings.IsDisposed);
            settings.Dispose();
        }

        [Fact]
        public void Settings_RaiseItemCountChangeOnlyWhenTheCountChanges() {
            int raised = 0;
            FrmSettings same = Open();
            same.ItemCountChange += (s, e) => raised++;
            Save(same);
            // Saving without changing the item count raises no ItemCountChange.
            Assert.Equal(0, raised);

            FrmSettings changed = Open();
            changed.ItemCountChange += (s, e) => raised++;
            // Choosing 100 raises the event once and stores 100 for the current user.
            Ui.Find<ComboBox>(changed, "cbItemCount").SelectedItem = 100;
            Save(changed);
            Assert.Equal(1, raised);
            Assert.Equal(100, new UserProfileManager().findModelById(GlobalContextService.GetCurrentUser().Id).UserSettings.ItemCountOnPage);

            // A stored count that the combo does not list leaves it with no selection; the save keeps it.
            UserProfile user = GlobalContextService.GetCurrentUser();
            // 200 is not in the combo's list, so the form opens with no selection.
            user.UserSettings.ItemCountOnPage = 200;
            new UserProfileManager().SaveUserSettings(user);
            FrmSettings unlisted = Open();
            unlisted.ItemCountChange += (s, e) => raised++;
            Assert.Empty(Save(unlisted));
            Assert.True(unlisted.IsDisposed);
            // The count did not change, so the total stays at 1 and the stored 200 is kept.
            Assert.Equal(1, raised);
            Assert.Equal(200, new UserProfileManager().findModelById(user.Id).UserSettings.ItemCountOnPage);
        }
    }
}
