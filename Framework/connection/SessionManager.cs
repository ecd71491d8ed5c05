using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Mapping.Attributes;
using NHibernate.Tool.hbm2ddl;
using JalvaTor.Framework.model;

namespace JalvaTor.Framework.connection {

    /// <summary>
    /// The NHibernate session factory of the program: mappings from the attributes of the
    /// framework's and the given assemblies, the schema brought up to date at start.
    /// </summary>
    public static class SessionManager {

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(SessionManager));

        private static ISessionFactory factory;

        /// <summary>
        /// Reads connection string, dialect and driver from the hibernate-configuration section
        /// of the program's config file.
        /// </summary>
        public static void Init(params Assembly[] assemblies) {
            Init(new Configuration().Configure(), assemblies);
        }

        public static void Init(Configuration cfg, params Assembly[] assemblies) {
            List<Assembly> mapped = new List<Assembly> { typeof(Arm).Assembly };
            foreach (Assembly assembly in assemblies) {
                if (!mapped.Contains(assembly)) mapped.Add(assembly);
            }
            foreach (Assembly assembly in mapped) {
                cfg.AddInputStream(HbmSerializer.Default.Serialize(assembly));
            }
            new SchemaUpdate(cfg).Execute(false, true);
            factory = cfg.BuildSessionFactory();
            log.Info("Session factory built");

            Assembly framework = typeof(Arm).Assembly;
            LoadWhenEmpty<Belmevel>(framework.GetManifestResourceStream("JalvaTor.Framework.data.Belmevel.xml"));
            LoadWhenEmpty<Arm>(framework.GetManifestResourceStream("JalvaTor.Framework.data.Arm.xml"));
        }

        public static ISession OpenSession() {
            if (factory == null) {
                throw new InvalidOperationException("SessionManager.Init has not been called");
            }
            return factory.OpenSession();
        }

        /// <summary>
        /// Saves the models of a data file (a "data" root holding one element per model) when
        /// their table is still empty.
        /// </summary>
        public static void LoadWhenEmpty<T>(Stream data) where T : AbstractModel {
            using (data)
            using (ISession session = OpenSession())
            using (ITransaction tx = session.BeginTransaction()) {
                if (session.QueryOver<T>().RowCount() > 0) {
                    return;
                }
                T[] models = (T[])new XmlSerializer(typeof(T[]), new XmlRootAttribute("data")).Deserialize(data);
                foreach (T model in models) {
                    session.Save(model);
                }
                tx.Commit();
                log.Info("Loaded " + models.Length + " rows of " + typeof(T).Name);
            }
        }
    }
}
