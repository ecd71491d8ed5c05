using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Criterion;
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
            SchemaUpdate schemaUpdate = new SchemaUpdate(cfg);
            schemaUpdate.Execute(false, true);
            foreach (Exception e in schemaUpdate.Exceptions) {
                log.Error("Schema update", e);
            }
            factory = cfg.BuildSessionFactory();
            log.Info("Session factory built");

            // A mapped class X of an assembly A gets the rows of A's resource "A.data.X.xml"; the
            // classes that refer to no other model load first.
            foreach (Assembly assembly in mapped) {
                IEnumerable<Type> types = assembly.GetTypes()
                    .Where(t => t.IsDefined(typeof(ClassAttribute), false))
                    .OrderBy(t => t.GetProperties().Count(p => typeof(AbstractModel).IsAssignableFrom(p.PropertyType)));
                foreach (Type type in types) {
                    Stream data = assembly.GetManifestResourceStream(assembly.GetName().Name + ".data." + type.Name + ".xml");
                    if (data != null) {
                        LoadWhenEmpty(type, data);
                    }
                }
            }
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
        public static void LoadWhenEmpty(Type type, Stream data) {
            using (data)
            using (ISession session = OpenSession())
            using (ITransaction tx = session.BeginTransaction()) {
                if (session.CreateCriteria(type).SetProjection(Projections.RowCount()).UniqueResult<int>() > 0) {
                    return;
                }
                Array models = (Array)new XmlSerializer(type.MakeArrayType(), new XmlRootAttribute("data")).Deserialize(data);
                foreach (object model in models) {
                    session.Save(model);
                }
                tx.Commit();
                log.Info("Loaded " + models.Length + " rows of " + type.Name);
            }
        }
    }
}
