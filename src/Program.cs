using System;
using System.Configuration;
using System.Globalization;
using System.Reflection;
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
            public int ArmId = int.Parse(ConfigurationManager.AppSettings["ArmId"] ?? "1");
        }

        public static AppSettings appSettings = new AppSettings();

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(Program));

        [STAThread]
        static void Main()
        {
            log4net.Config.XmlConfigurator.Configure();
            log.Info("Start");
            SessionManager.Init(Assembly.GetExecutingAssembly());
            GlobalContextService.SetGlobalResourseManager(new GlobalResourceManager(new CultureInfo(appSettings.Culture)));
            GlobalContextService.SetCurrentArm(ArmManager.Instance.findModelById(appSettings.ArmId));
        }
    }
}
