using JalvaTor.Framework.util.enumeration;

namespace JalvaTor.Framework.util {

    /// <summary>
    /// One search criterion of a list: the model property it tests, how, and the value; an
    /// expression whose ExpValue is null is not applied.
    /// </summary>
    public class Expression {

        public Expression(string name, string property, string fieldName, Condition condition) {
            Name = name;
            Property = property;
            FieldName = fieldName;
            Condition = condition;
        }

        public string Name { get; private set; }

        public string Property { get; private set; }

        /// <summary>
        /// The property of the element of a collection property that the criterion tests.
        /// </summary>
        public string FieldName { get; private set; }

        public Condition Condition { get; private set; }

        public object ExpValue { get; set; }
    }
}
