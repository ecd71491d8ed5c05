/*
 * The program's main window: a menu over the certificate list, which is embedded as a borderless
 * child form filling the client area. On load it shows the list and forces the settings dialog
 * while no archive path is set. When the settings change the item count, the list is refreshed. On
 * closing it can write an archive on a background worker behind a modal progress dialog, and once
 * closed it ends the UI thread.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using JalvaTor.EAV.Forms.admin;
using JalvaTor.EAV.Forms.certificate;
using JalvaTor.EAV.Forms.messages;
using JalvaTor.EAV.util.helper;
using JalvaTor.Framework.manager;
using JalvaTor.Framework.service;

namespace JalvaTor.EAV.Forms
{
    /// <summary>
    /// The main window: the certificate list under a menu of settings and exit. Closing it ends
    /// the program, after the archive when the settings ask for one.
    /// </summary>
    public class FrmMainForm : Form
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(FrmMainForm));

        private FrmCertificates frmCertificates;

        /// <summary>
        /// The current workstation and user must be set in GlobalContextService before
        /// construction, since the caption reads their Message and Login.
        /// </summary>
        public FrmMainForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            MenuStrip msMain = new MenuStrip { Name = "msMain" };
            ToolStripMenuItem miSettings = new ToolStripMenuItem("Настройки") { Name = "miSettings" };
            miSettings.Click += (s, e) => OpenSettings();
            ToolStripMenuItem miExit = new ToolStripMenuItem("Выход") { Name = "miExit" };
            miExit.Click += (s, e) => Close();
            msMain.Items.AddRange(new ToolStripItem[] { miSettings, miExit });

            this.frmCertificates = new FrmCertificates { TopLevel = false, FormBorderStyle = FormBorderStyle.None, Dock = DockStyle.Fill };
            this.Controls.Add(this.frmCertificates);
            this.Controls.Add(msMain);
            this.MainMenuStrip = msMain;
            this.ClientSize = new System.Drawing.Size(1200, 760);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.Name = "FrmMainForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Сертификаты происхождения EAV и СТ-3 — " + GlobalContextService.GetCurrentArm().Message
                + ", " + GlobalContextService.GetCurrentUser().Login;
            this.Load += new EventHandler(this.FrmMainForm_Load);
            this.FormClosing += new FormClosingEventHandler(this.FrmMainForm_FormClosing);
            this.FormClosed += (s, e) => Application.ExitThread();
        }

        private void FrmMainForm_Load(object sender, EventArgs e)
        {
            // The embedded list is shown first, so it is already visible behind the settings
            // dialog that may follow.
            this.frmCertificates.Show();
            // FrmSettings prompts for the archive path and cannot close without one.
            if (String.IsNullOrEmpty(ArmSettingsHelper.ArchiveFilePath))
            {
                OpenSettings();
            }
        }

        private void OpenSettings()
        {
            FrmSettings f = new FrmSettings();
            f.ItemCountChange += (s, e) => this.frmCertificates.RefreshList();
            f.ShowDialog(this);
            f.Dispose();
        }

        private void FrmMainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!ArmSettingsHelper.CreateArchWhenFinished)
            {
                return;
            }
            // The folder is read before the worker starts, so the archive goes where the settings
            // pointed at closing time.
            BackgroundWorker bg = new BackgroundWorker { WorkerSupportsCancellation = true };
            Exception error = null;
            string folder = ArmSettingsHelper.ArchiveFilePath;
            bg.DoWork += (s, args) => ArchiveManager.Instance.CreateArchive(folder, Program.appSettings.AppType);
            // FrmProgress closes itself once the worker has cancellation pending.
            bg.RunWorkerCompleted += (s, args) => { error = args.Error; bg.CancelAsync(); };
            bg.RunWorkerAsync();
            // The modal progress dialog blocks here until the worker is done, so the error
            // captured by RunWorkerCompleted can be checked on the next line.
            new FrmProgress(bg, "label_archive_create").ShowDialog(this);
            // Closing is not cancelled on a failed archive: the error is reported and the window
            // still closes.
            if (error != null)
            {
                ErrorMessage.ShowAndLog("error_archive_finished", error);
            }
            else
            {
                log.Info("Archive written to " + folder);
            }
        }
    }
}
