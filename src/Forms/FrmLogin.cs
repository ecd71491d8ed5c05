/*
 * Login window for the current Arm: it fills a user list and an Arm list, reads a password and
 * passes them to Authenticator. The isHaveUsers flag decides whether the login is picked from
 * existing users or typed for a first administrator. Success, by button or Enter in the password
 * box, may archive data, then opens FrmMainForm and closes this form; errors go to ErrorMessage
 * and keep the form open.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using JalvaTor.Framework.action;
using JalvaTor.Framework.exception;
using JalvaTor.Framework.manager;
using JalvaTor.Framework.model;
using JalvaTor.Framework.security;
using JalvaTor.Framework.service;
using JalvaTor.Framework.util;
using JalvaTor.Framework.events;
using JalvaTor.EAV.Forms.messages;
using JalvaTor.EAV.util.helper;
using System.IO;

namespace JalvaTor.EAV.Forms
{
    public partial class FrmLogin : Form
    {
        /// <summary>
        /// True when users exist: the login box is a fixed list read through SelectedValue; false
        /// allows a typed login and enables first-time login.
        /// </summary>
        private bool isHaveUsers = false;
        private Arm currentArm;
        private ResourceManager localRm;
        private IGlobalResourceManager globalRm;

        public FrmLogin(bool isHaveUsers)
        {
            InitializeComponent();
            localRm = new ResourceManager(typeof(FrmLogin));
            globalRm = GlobalContextService.GetGlobalResourseManager();
            this.isHaveUsers = isHaveUsers;
            // Set before InitForm, which passes it to GetUserListByArm.
            currentArm = GlobalContextService.GetCurrentArm();

            InitForm();

            if (currentArm == null)
            {
                ErrorMessage.Show("message_error", "error_criticalError");
            }
        }

        private void InitForm()
        {
            InitArmList();
            InitUserList(isHaveUsers);

            if (isHaveUsers)
            {
                rtbInfo.Text = localRm.GetString("label_loginUserInfo");
            }
            else
            {
                rtbInfo.Text = localRm.GetString("label_addNewAdminUser");
            }
        }

        private void InitUserList(bool isHaveUsers)
        {
            try
            {
                IUserProfileManager userProfileManager = new UserProfileManager();
                var userList = userProfileManager.GetUserListByArm(currentArm);

                // Display and value are both Login, so SelectedValue is the login string that
                // btnLogin_Click casts to String.
                cbLogin.DataSource = userList;
                cbLogin.DisplayMember = "Login";
                cbLogin.ValueMember = "Login";

                if (isHaveUsers)
                {
                    cbLogin.DropDownStyle = ComboBoxStyle.DropDownList;
                }
                else
                {
                    cbLogin.DropDownStyle = ComboBoxStyle.DropDown;
                }
                // Subscribed after binding, so filling the list does not trigger the password
                // reset.
                cbLogin.SelectedValueChanged += new EventHandler(this.cbLogin_SelectedValueChanged);
            }
            catch (AppException ae)
            {
                // AppException messages are shown as they are, anything else under the generic
                // critical-error key; the form still opens.
                ErrorMessage.ShowAndLog(ae.Message, ae);
            }
            catch (Exception ex)
            {
                ErrorMessage.ShowAndLog("error_criticalError", ex);
            }
        }

        private void InitArmList()
        {
            try
            {
                ArmListAction armListAction = new ArmListAction();
                var armList = armListAction.List;

                // Entries show their Message and give their Id as SelectedValue.
                cbArm.DataSource = armList;
                cbArm.DisplayMember = "Message";
                cbArm.ValueMember = "Id";
                cbArm.SelectedValueChanged += new EventHandler(this.cbArm_SelectedValueChanged);
            }
            catch (AppException ae)
            {
                ErrorMessage.ShowAndLog(ae.Message, ae);
            }
            catch (Exception ex)
            {
                ErrorMessage.ShowAndLog("error_criticalError", ex);
            }
        }

        private void cbLogin_SelectedValueChanged(object sender, EventArgs e)
        {
            tbPassword.Text = String.Empty;
        }

        private void cbArm_SelectedValueChanged(object sender, EventArgs e)
        {
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Ends the whole application, not only this window.
            Application.Exit();
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            try
            {
                Authenticator auth = Authenticator.Instance;
                // Attached before Authenticate so expiry warnings raised during the call are shown
                // by this form.
                auth.IcodBeforeExpired += new Authenticator.IcodBeforeExpiredEventHandler(OnIcodBeforeExpired);
                auth.IcodExpiredFull += new Authenticator.IcodExpiredFullEventHandler(OnIcodExpiredFull);
                // The login comes from SelectedValue for existing users and from trimmed typed
                // text otherwise; the password is trimmed too, and the last argument enables
                // first-time login only when no users exist.
                auth.Authenticate(
                    (isHaveUsers ? (String)cbLogin.SelectedValue : cbLogin.Text.Trim()), // Login
                    tbPassword.Text.Trim(),   // Passwd
                    currentArm,               // Arm
                    (!isHaveUsers)            // EnableFirstTimeLogin for Admin
                );

                // Reached only if Authenticate does not throw; ArchiveBeforeStart handles its own
                // errors, so the main form opens regardless.
                ArchiveBeforeStart();
                FrmMainForm fMainForm = new FrmMainForm();
                fMainForm.Show();

                Close();
            }
            catch (AppLoginException ale)
            {
                // Exception types other than these two are not caught here.
                ErrorMessage.ShowAndLog(ale.Message, ale);
            }
            catch (AppException ae)
            {
                ErrorMessage.ShowAndLog(ae.Message, ae);
            }
        }

        private void OnIcodBeforeExpired(Object sender, AuthenticatorEventArgs e)
        {
            // e.Days is substituted into the global resource format string.
            ErrorMessage.Show("message_warning", String.Format(globalRm.GetString("warning_icod_will_expire_fewdays"), e.Days));
        }

        private void OnIcodExpiredFull(Object sender, EventArgs e)
        {
            ErrorMessage.Show("message_warning", "warning_icod_expired_contactadmin");
        }

        private void FrmLogin_Load(object sender, EventArgs e)
        {
            cbArm_SelectedValueChanged(this, new EventArgs());
        }


        private void tbPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                // Enter in the password box runs the login path of the button.
                btnLogin_Click(this, new EventArgs());
            }

        }

        private void ArchiveBeforeStart()
        {
            // Re-read from the global context after authentication, shadowing the field; a null
            // Arm shows an error and skips archiving.
            Arm currentArm = JalvaTor.Framework.service.GlobalContextService.GetCurrentArm();
            if (currentArm == null)
            {
                ErrorMessage.Show("message_error", "error_current_armundefined");
                return;
            }

            if (ArmSettingsHelper.CreateArchWhenStart)
            {
                try
                {
                    String backupPath = ArmSettingsHelper.ArchiveFilePath;
                    // Without a configured path, a backup folder under the application base
                    // directory is used and created if absent; a configured path is used without
                    // such a check.
                    if (String.IsNullOrEmpty(backupPath))
                    {
                        backupPath = AppDomain.CurrentDomain.BaseDirectory + "backup";
                        DirectoryInfo di = new DirectoryInfo(backupPath);
                        if (!di.Exists)
                        {
                            di.Create();
                        }
                    }
                    ArchiveManager archManager = ArchiveManager.Instance;
                    archManager.CreateArchive(backupPath, Program.appSettings.AppType);
                }
                catch (AppException aex)
                {
                    // Both exception kinds are reported under one key, and the login continues.
                    ErrorMessage.ShowAndLog("error_archive_beforestart", aex);
                }
                catch (Exception ex)
                {
                    ErrorMessage.ShowAndLog("error_archive_beforestart", ex);
                }
            }
        }
    }


}
