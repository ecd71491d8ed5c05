/*
 * Exposes the current workstation's settings as typed static properties. Each property getter or
 * setter calls a private helper, and CallerMemberName fills in the property's own name as the
 * storage key. Every access goes back to GlobalContextService, so the properties need a current
 * workstation set before first use, and they follow a change of workstation at once.
 */
using System.Runtime.CompilerServices;
using JalvaTor.Framework.model;
using JalvaTor.Framework.service;

namespace JalvaTor.EAV.util.helper {

    /// <summary>
    /// The current workstation's settings, each stored under the name of its property.
    /// </summary>
    public static class ArmSettingsHelper {

        private static ArmSettings Settings {
            // Read anew on each access instead of being cached, so a switch of the current
            // workstation takes effect immediately.
            get { return GlobalContextService.GetCurrentArm().ArmSettings; }
        }

        /// <summary>
        /// The compiler passes the calling property's name here. Inside Expert's getter, name is
        /// "Expert", so that value is read.
        /// </summary>
        private static string GetString([CallerMemberName] string name = null) {
            return Settings.GetString(name);
        }

        private static void SetString(string value, [CallerMemberName] string name = null) {
            Settings.SetString(name, value);
        }

        private static int GetInt([CallerMemberName] string name = null) {
            return Settings.GetInt(name);
        }

        private static void SetInt(int value, [CallerMemberName] string name = null) {
            Settings.SetInt(name, value);
        }

        private static bool GetBool([CallerMemberName] string name = null) {
            return Settings.GetBool(name);
        }

        private static void SetBool(bool value, [CallerMemberName] string name = null) {
            Settings.SetBool(name, value);
        }

        /// <summary>
        /// The property name is the stored key, so renaming a property stops it from finding values
        /// saved under the old name.
        /// </summary>
        public static string Eav_BelmevelInfo { get { return GetString(); } set { SetString(value); } }
        public static string Ct3_BelmevelInfo { get { return GetString(); } set { SetString(value); } }
        public static string Expert { get { return GetString(); } set { SetString(value); } }
        public static string ArchiveFilePath { get { return GetString(); } set { SetString(value); } }
        public static string BelmevelCity { get { return GetString(); } set { SetString(value); } }
        public static string DeclaratorCity { get { return GetString(); } set { SetString(value); } }

        /// <summary>
        /// Read through GetInt on the settings object, which keeps them separate from the string
        /// values.
        /// </summary>
        public static int Eav_ReferenceNrStart { get { return GetInt(); } set { SetInt(value); } }
        public static int Eav_ReferenceNrEnd { get { return GetInt(); } set { SetInt(value); } }
        public static int Ct3_ReferenceNrStart { get { return GetInt(); } set { SetInt(value); } }
        public static int Ct3_ReferenceNrEnd { get { return GetInt(); } set { SetInt(value); } }
        public static int Eav_RangeModifyYear { get { return GetInt(); } set { SetInt(value); } }
        public static int Ct3_RangeModifyYear { get { return GetInt(); } set { SetInt(value); } }

        /// <summary>
        /// Flags stored through GetBool and SetBool under their property names, like the other
        /// settings.
        /// </summary>
        public static bool CreateArchWhenStart { get { return GetBool(); } set { SetBool(value); } }
        public static bool CreateArchWhenFinished { get { return GetBool(); } set { SetBool(value); } }
        public static bool ReferBlankNr { get { return GetBool(); } set { SetBool(value); } }
    }
}
