/*
 * Parses and writes a user's page size and grid font size as a semicolon MultiString. It uses the
 * invariant culture, so a size of 8.5 is written with a dot on any machine.
 */
using System;
using System.Globalization;
using JalvaTor.Framework.util;

namespace JalvaTor.Framework.model {

    /// <summary>
    /// A user's own settings, kept in the user's SETTINGS column as a MultiString.
    /// </summary>
    public class UserSettings {

        public const int DEFAULT_ITEM_COUNT = 50;
        public const float DEFAULT_GRID_FONT_SIZE = 8f;

        public UserSettings(string value) {
            MultiString ms = new MultiString(value, ";");
            int count;
            float size;
            // A missing or non-numeric value falls back to its default; for example, an
            // ItemCountOnPage of abc gives 50.
            ItemCountOnPage = Int32.TryParse(ms.GetStringValueByKey("ItemCountOnPage"), NumberStyles.Integer, CultureInfo.InvariantCulture, out count) ? count : DEFAULT_ITEM_COUNT;
            GridFontSize = Single.TryParse(ms.GetStringValueByKey("GridFontSize"), NumberStyles.Float, CultureInfo.InvariantCulture, out size) ? size : DEFAULT_GRID_FONT_SIZE;
        }

        public int ItemCountOnPage { get; set; }

        public float GridFontSize { get; set; }

        public override string ToString() {
            MultiString ms = new MultiString(null, ";");
            // Both keys are written even when they hold the default values, so the stored text
            // always carries the current values.
            ms.SetStringValueByKey("ItemCountOnPage", ItemCountOnPage.ToString(CultureInfo.InvariantCulture));
            return ms.SetStringValueByKey("GridFontSize", GridFontSize.ToString(CultureInfo.InvariantCulture));
        }
    }
}
