/*
 * Reads and writes typed workstation settings over a MultiString split on semicolons. Numbers go
 * through the invariant culture, so the stored text does not depend on the machine's locale.
 */
using System;
using System.Globalization;
using JalvaTor.Framework.util;

namespace JalvaTor.Framework.model {

    /// <summary>
    /// The named settings of a workstation, stored as a MultiString. A missing setting reads as
    /// null, 0 or false.
    /// </summary>
    public class ArmSettings {

        private readonly MultiString values;

        public ArmSettings(string value) {
            values = new MultiString(value, ";");
        }

        public string GetString(string name) {
            return values.GetStringValueByKey(name);
        }

        public int GetInt(string name) {
            int result;
            // A missing or unparsable value reads as 0; for example, 12x gives 0.
            return Int32.TryParse(GetString(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : 0;
        }

        public bool GetBool(string name) {
            bool result;
            // Only text that Boolean.TryParse accepts as true, such as True or true, reads as
            // true; anything else is false.
            return Boolean.TryParse(GetString(name), out result) && result;
        }

        public void SetString(string name, string value) {
            values.SetStringValueByKey(name, value);
        }

        public void SetInt(string name, int value) {
            SetString(name, value.ToString(CultureInfo.InvariantCulture));
        }

        public void SetBool(string name, bool value) {
            // bool.ToString writes True or False, which GetBool parses back regardless of case.
            SetString(name, value.ToString());
        }

        public override string ToString() {
            return values.ToString();
        }
    }
}
