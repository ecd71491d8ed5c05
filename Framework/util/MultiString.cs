/*
 * Parses a separator-joined "key=value" text into an ordered list of pairs, keeps it, and writes
 * it back out. The constructor splits the text while honouring backslash escapes, AddPart keeps
 * each part that has a key, and ToString escapes the values again on the way out. Lookups and
 * updates go through IndexOf over that list.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace JalvaTor.Framework.util {

    /// <summary>
    /// "key=value" pairs joined by a separator, as in "fSize1=10, fSize2=10". A separator or a
    /// backslash inside a value is escaped with a backslash, so any text can be stored.
    /// </summary>
    public class MultiString {

        private readonly string separator;
        private readonly List<KeyValuePair<string, string>> pairs = new List<KeyValuePair<string, string>>();

        public MultiString(string value, string separator) {
            this.separator = separator;
            if (String.IsNullOrEmpty(value)) {
                return;
            }
            StringBuilder part = new StringBuilder();
            for (int i = 0; i < value.Length; i++) {
                // A backslash and the character after it are copied together, so an escaped
                // separator never splits the text; Unescape strips the backslash later.
                if (value[i] == '\\' && i + 1 < value.Length) {
                    part.Append(value[i]).Append(value[++i]);
                }
                else if (String.CompareOrdinal(value, i, separator, 0, separator.Length) == 0) {
                    AddPart(part.ToString());
                    part.Clear();
                    // The loop's i++ moves past the separator's last character, so with separator
                    // ", " i grows by one here.
                    i += separator.Length - 1;
                }
                else {
                    part.Append(value[i]);
                }
            }
            AddPart(part.ToString());
        }

        private void AddPart(string part) {
            int eq = part.IndexOf('=');
            // Parts with no '=' or with an empty key, such as "=5", are dropped.
            if (eq <= 0) {
                return;
            }
            pairs.Add(new KeyValuePair<string, string>(part.Substring(0, eq).Trim(), Unescape(part.Substring(eq + 1).Trim())));
        }

        /// <summary>
        /// Null when the key is absent.
        /// </summary>
        public string GetStringValueByKey(string key) {
            int i = IndexOf(key);
            return i < 0 ? null : pairs[i].Value;
        }

        /// <summary>
        /// Replaces or appends the pair and returns the whole new string; a null value removes the key.
        /// </summary>
        public string SetStringValueByKey(string key, string value) {
            int i = IndexOf(key);
            if (value == null) {
                if (i >= 0) pairs.RemoveAt(i);
            }
            else if (i >= 0) {
                pairs[i] = new KeyValuePair<string, string>(key, value);
            }
            else {
                pairs.Add(new KeyValuePair<string, string>(key, value));
            }
            return ToString();
        }

        private int IndexOf(string key) {
            // Ordinal, case-sensitive match; with duplicate keys only the first is found and
            // changed.
            return pairs.FindIndex(p => p.Key.Equals(key));
        }

        private static string Unescape(string value) {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < value.Length; i++) {
                if (value[i] == '\\' && i + 1 < value.Length) i++;
                sb.Append(value[i]);
            }
            return sb.ToString();
        }

        public override string ToString() {
            List<string> parts = new List<string>();
            foreach (KeyValuePair<string, string> pair in pairs) {
                // Backslashes are doubled before separators are escaped, so the escapes added for
                // separators are not doubled too: the value "a,b" with separator "," becomes
                // "a\,b".
                parts.Add(pair.Key + "=" + pair.Value.Replace("\\", "\\\\").Replace(separator, "\\" + separator));
            }
            // With separator "," this yields "a=1, b=2"; parsing splits that text at "," and
            // AddPart trims the space.
            return String.Join(separator + " ", parts);
        }
    }
}
