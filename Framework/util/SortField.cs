/*
 * A property name to sort a list by, with an ascending or descending order that stays changeable
 * afterwards.
 */
namespace JalvaTor.Framework.util {

    public class SortField {

        public enum Order { ASC, DESC }

        public SortField(string field, Order order) {
            Field = field;
            SortOrder = order;
        }

        public string Field { get; private set; }

        public Order SortOrder { get; set; }
    }
}
