namespace JalvaTor.Framework.util.enumeration {

    /// <summary>
    /// How an Expression tests its property.
    /// </summary>
    public enum Condition {
        EQUAL = 0,
        /// <summary>The value is the start of the text.</summary>
        LIKE = 1,
        /// <summary>Set to true, the property must not be null.</summary>
        NOT_NULL = 2,
        /// <summary>Equality with a fixed value.</summary>
        CONST = 3,
        EQUAL_IGNORE_CASE = 8,
        FROM = 9,
        TO = 10,
        /// <summary>A LIKE pattern taken as given, e.g. "___007%".</summary>
        LIKE_PATTERN = 16,
        /// <summary>The value anywhere in the text.</summary>
        SUBSTRING = 17,
        /// <summary>Not applied by the generic query.</summary>
        NONE = 20
    }
}
