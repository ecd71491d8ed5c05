/*
 * Runs CreateArchive for the Arm that DatabaseFixture.Reset returns, with one user profile stored
 * and that Arm made current. It then opens the zip at the expected path and checks for ARM.XML,
 * BELMEVEL.XML and a USERPROFILE.XML that holds the stored login.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using JalvaTor.Framework.manager;
using JalvaTor.Framework.model;
using JalvaTor.Framework.security;
using JalvaTor.Framework.service;
using JalvaTor.Framework.util.enumeration;
using Xunit;

namespace JalvaTor.Tests {

    [Collection("db")]
    public class ArchiveTests {

        [Fact]
        public void CreateArchive_WritesTheRowsOfEveryTableUnderTheWorkstationsName() {
            Arm arm = DatabaseFixture.Reset("USERPROFILE");
            new UserProfileManager().createModel(new UserProfile { Login = "archived-user", Arm = arm, Role = UserRoleTitle.User, PasswordHash = Authenticator.Hash("archived-user", "pw") });
            GlobalContextService.SetCurrentArm(arm);
            string folder = Path.Combine(Path.GetTempPath(), "eav-archive-test");
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, "EAV_CT3_007_03.zip");
            // A file already sits at the archive's path, so the closing Assert.Single passes only
            // if CreateArchive replaces it rather than writing a second file beside it.
            File.WriteAllText(path, "an earlier archive");

            ArchiveManager.Instance.CreateArchive(folder, "EAV_CT3");

            using (ZipArchive zip = ZipFile.OpenRead(path)) {
                // Entry names are upper-cased so the checks hold whatever case the entries get.
                string[] names = zip.Entries.Select(e => e.Name.ToUpperInvariant()).ToArray();
                Assert.Contains("ARM.XML", names);
                Assert.Contains("BELMEVEL.XML", names);
                using (StreamReader reader = new StreamReader(zip.Entries.First(e => e.Name.ToUpperInvariant() == "USERPROFILE.XML").Open())) {
                    Assert.Contains("archived-user", reader.ReadToEnd());
                }
            }
            Assert.Single(Directory.GetFiles(folder));
        }
    }
}
