/*
 * Dumps every table of the database into a zip for the current workstation, one XML entry per
 * table with its schema. The zip is first written to a temporary file and then moved over the
 * final path, so an earlier archive stays in place if the dump throws. The single instance is
 * built lazily by the nested class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using NHibernate;
using JalvaTor.Framework.exception;
using JalvaTor.Framework.model;
using JalvaTor.Framework.service;

namespace JalvaTor.Framework.manager {

    /// <summary>
    /// Archive copy of the database: one zip per workstation, holding an XML file of rows per table.
    /// </summary>
    public class ArchiveManager {

        public static ArchiveManager Instance {
            get {
                return Nested.ArchiveManager;
            }
        }

        /// <summary>
        /// Writes the archive of the current workstation into the folder, e.g. EAV_CT3_007_03.zip,
        /// replacing the earlier one only once the new one is complete.
        /// </summary>
        public void CreateArchive(string folder, string appType) {
            Arm arm = GlobalContextService.GetCurrentArm();
            if (arm == null) {
                throw new AppException("error_current_armundefined");
            }
            if (!Directory.Exists(folder)) {
                throw new AppException("error_archivedir_notfound");
            }
            // For appType EAV, a Belmevel Idx of 7 and a workstation Idx of 3, the name is
            // EAV_007_03.zip: the first number is padded to three digits and the second to two.
            string path = Path.Combine(folder, appType + "_" + arm.Belmevel.Idx.ToString("000") + "_" + arm.Idx.ToString("00") + ".zip");
            string temp = path + ".tmp";
            using (ISession session = connection.SessionManager.OpenSession())
            using (FileStream file = new FileStream(temp, FileMode.Create))
            using (ZipArchive zip = new ZipArchive(file, ZipArchiveMode.Create)) {
                IDbCommand command = session.Connection.CreateCommand();
                List<string> tables = new List<string>();
                // Table names are collected into a list first, because the one command object is
                // reused and its reader must be closed before the next query runs on it.
                command.CommandText = "SHOW TABLES";
                using (IDataReader reader = command.ExecuteReader()) {
                    while (reader.Read()) tables.Add(reader.GetString(0));
                }
                foreach (string table in tables) {
                    DataTable rows = new DataTable(table);
                    // Backquotes keep table names that are reserved words or hold special
                    // characters valid in the query.
                    command.CommandText = "SELECT * FROM `" + table + "`";
                    using (IDataReader reader = command.ExecuteReader()) {
                        rows.Load(reader);
                    }
                    using (Stream entry = zip.CreateEntry(table + ".xml").Open()) {
                        // WriteSchema puts the column definitions ahead of the rows, so each entry
                        // can be read back into a DataTable with the same columns.
                        rows.WriteXml(entry, XmlWriteMode.WriteSchema);
                    }
                }
            }
            // Runs only after the using block has closed the zip and the file. File.Delete does
            // nothing when no earlier archive exists.
            File.Delete(path);
            File.Move(temp, path);
        }

        private class Nested {
            static Nested() {
            }

            internal static readonly ArchiveManager ArchiveManager = new ArchiveManager();
        }
    }
}
