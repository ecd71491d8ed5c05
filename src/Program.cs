/*
 * Starts the program. It sets up logging and culture, initialises the database session, the
 * resource texts and the current workstation, then shows the login window. The message loop then
 * runs with no main form. The loop ends through ExitThread when the login window closes with no
 * FrmMainForm open; otherwise it keeps running after the login window closes.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using JalvaTor.EAV.Forms;
using JalvaTor.EAV.util;
using JalvaTor.Framework.connection;
using JalvaTor.Framework.manager;
using JalvaTor.Framework.service;

namespace JalvaTor.EAV
{
    static class Program
    {
        /// <summary>
        /// The program's settings from the appSettings of App.config.
        /// </summary>
        public class AppSettings
        {
            public string Culture = ConfigurationManager.AppSettings["Culture"] ?? "ru-RU";
            public string AppType = ConfigurationManager.AppSettings["AppType"] ?? "EAV_CT3";
            /// <summary>
            /// Read once, when the static appSettings field is initialised. A missing key falls
            /// back to the default, while a non-numeric ArmId makes int.Parse throw.
            /// </summary>
            public int ArmId = int.Parse(ConfigurationManager.AppSettings["ArmId"] ?? "1");
        }

        public static AppSettings appSettings = new AppSettings();

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(Program));

        [STAThread]
        static void Main()
        {
            // Logging is configured first so the following steps can log.
            log4net.Config.XmlConfigurator.Configure();
            // The same culture is used for formatting, for the UI and for the resource manager
            // below.
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo(appSettings.Culture);
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(appSettings.Culture);
            log.Info("Start");
            // Initialised before the workstation and its users are read from the database.
            SessionManager.Init(Assembly.GetExecutingAssembly());
            GlobalContextService.SetGlobalResourseManager(new GlobalResourceManager(new CultureInfo(appSettings.Culture)));
            // FrmLogin's constructor reads the current workstation.
            GlobalContextService.SetCurrentArm(ArmManager.Instance.findModelById(appSettings.ArmId));
            // hasUsers is false when no workstation has ArmId or when it has no users.
            bool hasUsers = GlobalContextService.GetCurrentArm() != null
                && new UserProfileManager().GetUserListByArm(GlobalContextService.GetCurrentArm()).Count > 0;

            Application.EnableVisualStyles();
            FrmLogin login = new FrmLogin(hasUsers);
            // The program ends with the main window; the login window ends it only when no
            // main window was opened.
            login.FormClosed += (s, e) =>
            {
                if (!Application.OpenForms.OfType<FrmMainForm>().Any())
                {
                    Application.ExitThread();
                }
            };
            login.Show();
            // Run without a form, so closing a window does not end the loop; only ExitThread does.
            Application.Run();
        }
    }
}
