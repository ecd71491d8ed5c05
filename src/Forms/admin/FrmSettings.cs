/*
 * Settings dialog that loads the current arm and user, shows ArmSettingsHelper values and per-user
 * grid options, and writes them back on save. The constructor calls InitForm, which fetches and
 * loads the arm and the user and fills the combos. Load binds values only when both were found.
 * Save runs BeforeSave, which checks the input and copies control values into ArmSettingsHelper
 * and the user's settings, then persists both and hands them back to GlobalContextService. Closing
 * is refused while no archive path is stored, and a changed page size is announced through
 * ItemCountChange after the form has closed.
 */
using System;
using System.IO;
using System.Windows.Forms;
using JalvaTor.EAV.Forms.messages;
using JalvaTor.EAV.util.helper;
using JalvaTor.Framework.exception;
using JalvaTor.Framework.manager;
using JalvaTor.Framework.model;
using JalvaTor.Framework.service;
using JalvaTor.Framework.util.enumeration;

namespace JalvaTor.EAV.Forms.admin
{
    public partial class FrmSettings : Form
    {
        /// <summary>
        /// Logger for this form; only btnCancel_Click writes to it, when reloading settings throws
        /// an AppException.
        /// </summary>
        protected static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(FrmSettings));
        
        /// <summary>
        /// Set in InitForm from GlobalContextService and left null when the arm or the user is
        /// missing, which FrmSettings_Load checks to skip binding.
        /// </summary>
        private UserProfile userProfile;
        /// <summary>
        /// Current arm, loaded in InitForm and saved and handed back on save; its Idx and
        /// Belmevel.Idx also name the archive file that ValidateArchivePath looks for.
        /// </summary>
        private Arm arm;
        private IUserProfileManager userProfileManager = new UserProfileManager();
        private IArmManager armManager = ArmManager.Instance;
        /// <summary>
        /// Result of the admin role check in InitForm; it decides both which controls are enabled
        /// and which values BeforeSave writes back.
        /// </summary>
        private bool isAdmin;
        /// <summary>
        /// Set by BeforeSave when the chosen page size differs from the stored one, cleared on
        /// cancel, and read in FrmSettings_FormClosed to raise ItemCountChange.
        /// </summary>
        private bool isItemCountChange = false;
        
        #region END REFER HEADER
        public delegate void ItemCountChangeEventHandler(object sender, EventArgs e);

        public event ItemCountChangeEventHandler ItemCountChange;

        /// <summary>
        /// Raises ItemCountChange with empty event args; with no subscribers the null check makes
        /// it a no-op.
        /// </summary>
        public virtual void OnItemCountChangeEventHandler()
        {
            if (ItemCountChange != null)
            {
                ItemCountChange(this, new EventArgs());
            }
        }
        #endregion

        public FrmSettings()
        {
            InitializeComponent();
            // InitForm must run after InitializeComponent because it fills and enables controls
            // that only exist once that call has run.
            InitForm();
        }

        private void InitForm()
        {
            arm = GlobalContextService.GetCurrentArm();
            // On this early return userProfile is never assigned and stays null, so the Load
            // handler treats a missing arm like a missing user.
            if (arm == null)
            {
                ErrorMessage.Show("message_error", "error_current_armundefined");
                return;
            }
            armManager.LoadArmSettings(arm);
            
            userProfile = GlobalContextService.GetCurrentUser();
            if (userProfile == null)
            {
                ErrorMessage.Show("message_error", "error_current_userundefined");
                return;
            }
            userProfileManager.LoadUserSettings(userProfile);
            
            this.InitComboBox();
            
            // Only the EAV range boxes, the path box and the three check boxes follow this flag;
            // the Ct3 range boxes and tbExpert stay editable, but BeforeSave writes the Ct3 range
            // only for admins.
            isAdmin = userProfileManager.IsHasRole(userProfile, UserRoleTitle.Admin);
            tbEavReferenceStart.Enabled = isAdmin;
            tbEavReferenceEnds.Enabled = isAdmin;
            tbPath.Enabled = isAdmin;
            cbCreateArchWhenStart.Enabled = isAdmin;
            cbCreateArchWhenFinished.Enabled = isAdmin;
            cbReferBlankNr.Enabled = isAdmin;
        }
        
        /// <summary>
        /// The page sizes are added as int and the font sizes as float, and BindingData selects
        /// items by equality with the stored values. Called once from InitForm; a second call would
        /// list every value twice.
        /// </summary>
        private void InitComboBox()
        {
            cbItemCount.Items.Add(50);
            cbItemCount.Items.Add(100);
            cbItemCount.Items.Add(500);
            cbItemCount.Items.Add(1000);

            cbGridFontSize.Items.Add(7f);
            cbGridFontSize.Items.Add(8f);
            cbGridFontSize.Items.Add(9f);
            cbGridFontSize.Items.Add(10f);
        }

        private void FrmSettings_Load(object sender, EventArgs e)
        {
            // InitForm has shown why the arm or the user is missing; there is nothing to bind.
            if (userProfile == null)
            {
                return;
            }
            BindingData();
            // Modal is true only when the form was opened with ShowDialog; then the path tooltip
            // is shown and focus moves to the path box.
            if (Modal)
            {
                ttArchivePath.Show("Необходимо корректно заполнить путь.", tbPath);
                tbPath.Focus();
            }
        }

        private void BindingData()
        {
            rtbEavAddress.Text = ArmSettingsHelper.Eav_BelmevelInfo;
            rtbCt3Address.Text = ArmSettingsHelper.Ct3_BelmevelInfo;
            tbExpert.Text = ArmSettingsHelper.Expert;
            // Zero padding to six digits, e.g. 42 becomes 000042; BeforeSave compares old and new
            // values in this same format.
            tbEavReferenceStart.Text = ArmSettingsHelper.Eav_ReferenceNrStart.ToString("000000");
            tbEavReferenceEnds.Text = ArmSettingsHelper.Eav_ReferenceNrEnd.ToString("000000");
            tbCt3ReferenceStart.Text = ArmSettingsHelper.Ct3_ReferenceNrStart.ToString("000000");
            tbCt3ReferenceEnds.Text = ArmSettingsHelper.Ct3_ReferenceNrEnd.ToString("000000");
            tbPath.Text = ArmSettingsHelper.ArchiveFilePath;
            cbCreateArchWhenStart.Checked = ArmSettingsHelper.CreateArchWhenStart;
            cbCreateArchWhenFinished.Checked = ArmSettingsHelper.CreateArchWhenFinished;
            cbReferBlankNr.Checked = ArmSettingsHelper.ReferBlankNr;
            // The selection is made only if the stored value equals a listed item in both value
            // and type. Otherwise the combo is left with no selection and BeforeSave keeps the
            // stored value.
            cbItemCount.SelectedItem = userProfile.UserSettings.ItemCountOnPage;
            cbGridFontSize.SelectedItem = userProfile.UserSettings.GridFontSize;
        }

        /// <summary>
        /// Persists only after BeforeSave succeeds. An AppException from saving is shown and logged
        /// and the form stays open, with ArmSettingsHelper and userProfile already holding the new
        /// values. Close can still be refused by FrmSettings_FormClosing.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (!BeforeSave())
                {
                    return;
                }

                armManager.SaveArmSettings(arm);
                GlobalContextService.SetCurrentArm(arm);

                userProfileManager.SaveUserSettings(userProfile);
                GlobalContextService.SetCurrentUser(userProfile);

                Close();
            }
            catch (AppException ae)
            {
                ErrorMessage.ShowAndLog(ae.Message, ae);
            }
        }

        /// <summary>
        /// Returns false at the first unparsable or reversed range. Each value is written before
        /// the next check runs, so a failure leaves earlier fields updated until btnCancel_Click
        /// reloads them. Non-admins update only Expert and the two user settings.
        /// </summary>
        private bool BeforeSave()
        {
            #region region eav
            if (isAdmin)
            {
                string oldEavReferenceNrStart, oldEavReferenceNrEnd, oldCt3ReferenceNrStart, oldCt3ReferenceNrEnd;

                try
                {
                    // The old value is kept in the same six-digit text as the new one, so
                    // comparing strings matches comparing numbers; e.g. old 1 and input 000001
                    // both give 000001 and count as unchanged.
                    oldEavReferenceNrStart = ArmSettingsHelper.Eav_ReferenceNrStart.ToString("000000");
                    ArmSettingsHelper.Eav_ReferenceNrStart = int.Parse(tbEavReferenceStart.Text);
                }
                catch (Exception ex1)
                {
                    // An empty or non-numeric box makes int.Parse throw; the error is shown and
                    // nothing after this point is written.
                    ErrorMessage.Show("error_wrong_referencenr_start", ex1);
                    return false;
                }    

                try
                {
                    oldEavReferenceNrEnd = ArmSettingsHelper.Eav_ReferenceNrEnd.ToString("000000");
                    ArmSettingsHelper.Eav_ReferenceNrEnd = int.Parse(tbEavReferenceEnds.Text);
                }
                catch (Exception ex2)
                {
                    ErrorMessage.Show("error_wrong_referencenr_end", ex2);
                    return false;
                }

                // Equal ends are allowed. Start 500 with end 100 is rejected, but both parsed
                // values are already stored in ArmSettingsHelper.
                if (ArmSettingsHelper.Eav_ReferenceNrStart > ArmSettingsHelper.Eav_ReferenceNrEnd)
                {
                    ErrorMessage.Show("message_error", "error_wrong_referencenr_range");
                    return false;
                }

                // A change to either end stamps the current year into Eav_RangeModifyYear; an
                // unchanged range keeps the stored year.
                if (!oldEavReferenceNrStart.Equals(ArmSettingsHelper.Eav_ReferenceNrStart.ToString("000000")) || !oldEavReferenceNrEnd.Equals(ArmSettingsHelper.Eav_ReferenceNrEnd.ToString("000000")))
                {
                    DateTime dtNow = DateTime.Now;
                    ArmSettingsHelper.Eav_RangeModifyYear = dtNow.Year;
                }

                #endregion

                #region region ct3
                // Same steps as the EAV block, applied to the Ct3 range and Ct3_RangeModifyYear.
                try
                {
                    oldCt3ReferenceNrStart = ArmSettingsHelper.Ct3_ReferenceNrStart.ToString("000000");
                    ArmSettingsHelper.Ct3_ReferenceNrStart = int.Parse(tbCt3ReferenceStart.Text);
                }
                catch (Exception ex1)
                {
                    ErrorMessage.Show("error_wrong_referencenr_start", ex1);
                    return false;
                }

                try
                {
                    oldCt3ReferenceNrEnd = ArmSettingsHelper.Ct3_ReferenceNrEnd.ToString("000000");
                    ArmSettingsHelper.Ct3_ReferenceNrEnd = int.Parse(tbCt3ReferenceEnds.Text);
                }
                catch (Exception ex2)
                {
                    ErrorMessage.Show("error_wrong_referencenr_end", ex2);
                    return false;
                }

                if (ArmSettingsHelper.Ct3_ReferenceNrStart > ArmSettingsHelper.Ct3_ReferenceNrEnd)
                {
                    ErrorMessage.Show("message_error", "error_wrong_referencenr_range");
                    return false;
                }

                if (!oldCt3ReferenceNrStart.Equals(ArmSettingsHelper.Ct3_ReferenceNrStart.ToString("000000")) || !oldCt3ReferenceNrEnd.Equals(ArmSettingsHelper.Ct3_ReferenceNrEnd.ToString("000000")))
                {
                    DateTime dtNow = DateTime.Now;
                    ArmSettingsHelper.Ct3_RangeModifyYear = dtNow.Year;
                }
                #endregion                
                
                // tbPath is read-only and set only by btnChoosePath_Click after validation, so
                // this stores the last accepted folder, trimmed.
                ArmSettingsHelper.ArchiveFilePath = tbPath.Text.Trim();
                ArmSettingsHelper.CreateArchWhenStart = cbCreateArchWhenStart.Checked;
                ArmSettingsHelper.CreateArchWhenFinished = cbCreateArchWhenFinished.Checked;                
                ArmSettingsHelper.ReferBlankNr = cbReferBlankNr.Checked; 
            }
            ArmSettingsHelper.Expert = tbExpert.Text.Trim();
            // The items are boxed int and float values, so these unboxing casts must match the
            // types added in InitComboBox. A combo with no selection keeps the stored value.
            int newCount = cbItemCount.SelectedIndex < 0 ? userProfile.UserSettings.ItemCountOnPage : (int) cbItemCount.Items[cbItemCount.SelectedIndex];
            // Compared before the assignment below, so the flag marks a real change; stored 100
            // with 500 chosen sets it, and 100 chosen clears it.
            if (newCount == userProfile.UserSettings.ItemCountOnPage)
            {
                isItemCountChange = false;
            }
            else
            {
                isItemCountChange = true;
            }
            userProfile.UserSettings.ItemCountOnPage = newCount;
            userProfile.UserSettings.GridFontSize = cbGridFontSize.SelectedIndex < 0 ? userProfile.UserSettings.GridFontSize : (float) cbGridFontSize.Items[cbGridFontSize.SelectedIndex];
            return true;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Reloading discards anything BeforeSave wrote during a failed save attempt, the
                // item count too, so ItemCountChange is not raised. Close still passes through
                // FrmSettings_FormClosing with the reloaded path.
                armManager.LoadArmSettings(arm);
                userProfileManager.LoadUserSettings(userProfile);
                isItemCountChange = false;
                Close();
            }
            catch (AppException ae)
            {
                // A reload failure is only logged and Close is skipped, so the form stays open.
                log.Error(ae.Message, ae);
            }
        }

        /// <summary>
        /// Opens the folder picker at the current path, or at the application base folder when none
        /// is set. The picked folder goes into tbPath only if ValidateArchivePath accepts it;
        /// otherwise the old text stays and the tooltip and error are shown.
        /// </summary>
        private void btnChoosePath_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.Description = "Выбор каталога для хранения архива." + (string.IsNullOrEmpty(tbPath.Text) ? "" : "\nТекущий путь к каталогу: " + tbPath.Text);
            fbd.SelectedPath = string.IsNullOrEmpty(tbPath.Text) ? AppDomain.CurrentDomain.BaseDirectory : tbPath.Text;
            fbd.ShowNewFolderButton = true;
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    ValidateArchivePath(tbPath.Text, fbd.SelectedPath);
                    // Clears the warning tooltip left by Load or by an earlier rejected pick.
                    ttArchivePath.RemoveAll();
                }
                catch (AppException ae)
                {
                    ttArchivePath.Show("Необходимо корректно заполнить путь.", tbPath);
                    ErrorMessage.Show(ae.Message, ae);
                    return;
                }

                tbPath.Text = fbd.SelectedPath;
            }
        }

        /// <summary>
        /// Runs only after a close that FrmSettings_FormClosing allowed, so listeners learn of a
        /// new page size only once the form is gone.
        /// </summary>
        private void FrmSettings_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (isItemCountChange)
            {
                OnItemCountChangeEventHandler();
            }
        }

        /// <summary>
        /// Throws AppException for an empty path, a folder that does not exist, or a folder that
        /// already holds this arm's archive file. The folder checks are skipped when a path is
        /// already shown and newPath equals the stored ArchiveFilePath, so picking the saved folder
        /// again passes. currentPath is used only for the emptiness test.
        /// </summary>
        private void ValidateArchivePath(string currentPath, string newPath)
        {
            if (string.IsNullOrEmpty(newPath))
            {
                throw new AppException("error_archive_folder_path_isempty");
            }

            if (string.IsNullOrEmpty(currentPath) || !ArmSettingsHelper.ArchiveFilePath.Equals(newPath))
            {
                DirectoryInfo di = new DirectoryInfo(newPath);
                if (di.Exists)
                {
                    // A folder that already holds this arm's archive is rejected. For example,
                    // Belmevel.Idx 7 and arm.Idx 3 give EAV_CT3_007_03.zip.
                    FileInfo fi = new FileInfo(di.FullName + "\\EAV_CT3_" + arm.Belmevel.Idx.ToString("000") + "_" + arm.Idx.ToString("00") + ".zip");
                    if (fi.Exists)
                    {
                        throw new AppException("error_new_archive_folder_path_contain_archive");
                    }
                }
                else
                {
                    throw new AppException("error_archivedir_notfound");
                }
            }
        }

        private void FrmSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Checks the stored ArmSettingsHelper path, not tbPath, so every close, Cancel and the
            // window's close button included, is refused while the stored path is empty.
            if (string.IsNullOrEmpty(ArmSettingsHelper.ArchiveFilePath))
            {
                e.Cancel = true;
                ErrorMessage.Show("message_error", "Необходимо указать путь для сохранения архивной копии базы данных");
            }
        }
    }
}
