/*
 * Connects the test run to its database once for the whole "db" collection. It configures the
 * session manager from hibernate.cfg.xml beside the test binaries, maps both the test assembly and
 * the model assembly, and sets a ru-RU resource manager. Reset is called from each test's base
 * constructor. It empties the tables it is given, clears every workstation's settings and the
 * logged-in user, and returns workstation 3 for the test to use.
 */
using System.IO;
using System.Reflection;
using NHibernate;
using NHibernate.Cfg;
using JalvaTor.Framework.connection;
using JalvaTor.Framework.model;
using JalvaTor.Framework.service;
using Xunit;

namespace JalvaTor.Tests {

    /// <summary>
    /// The tests' database (hibernate.cfg.xml), set up once for every test class of the collection.
    /// </summary>
    public class DatabaseFixture {

        public DatabaseFixture() {
            string dir = System.AppDomain.CurrentDomain.BaseDirectory;
            // Mappings are loaded from both assemblies, so entities in either are known to every
            // session.
            SessionManager.Init(new Configuration().Configure(Path.Combine(dir, "hibernate.cfg.xml")), typeof(DatabaseFixture).Assembly, typeof(JalvaTor.EAV.models.Certificate).Assembly);
            GlobalContextService.SetGlobalResourseManager(new JalvaTor.EAV.util.GlobalResourceManager(new System.Globalization.CultureInfo("ru-RU")));
        }

        /// <summary>
        /// Empties the given tables and the workstation's settings, and logs everybody out.
        /// </summary>
        public static Arm Reset(params string[] tables) {
            using (ISession session = SessionManager.OpenSession())
            using (ITransaction tx = session.BeginTransaction()) {
                foreach (string table in tables) {
                    // The tables are emptied in the order passed, all in one transaction that
                    // commits only after every delete has run.
                    session.CreateSQLQuery("DELETE FROM " + table).ExecuteUpdate();
                }
                // Clears settings on every ARM row, so reference number ranges and counters start
                // from nothing.
                session.CreateSQLQuery("UPDATE ARM SET SETTINGS = NULL").ExecuteUpdate();
                tx.Commit();
            }
            GlobalContextService.SetCurrentUser(null);
            // Without this, a user or workstation from an earlier test would stay current until
            // the next Authenticate.
            GlobalContextService.SetCurrentArm(null);
            using (ISession session = SessionManager.OpenSession()) {
                // A new session reads the committed state. SingleOrDefault gives null if no
                // workstation has Idx 3.
                return session.QueryOver<Arm>().Where(a => a.Idx == 3).SingleOrDefault();
            }
        }
    }

    /// <summary>
    /// Binds the "db" collection name to the fixture, so every class marked [Collection("db")]
    /// shares one instance and these classes do not run in parallel.
    /// </summary>
    [CollectionDefinition("db")]
    public class DatabaseCollection : ICollectionFixture<DatabaseFixture> {
    }
}
