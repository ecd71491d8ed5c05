using System;
using JalvaTor.Framework.util.enumeration;

namespace JalvaTor.Framework.util.attribute {

    /// <summary>
    /// Declares a search Expression of a model's list action over the property it marks.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class CriterionElement : Attribute {

        public Condition value;

        /// <summary>
        /// The expression's name; the property's name when not given.
        /// </summary>
        public string expressionName;

        public string fieldName;
    }
}
