namespace JalvaTor.Framework.util {

    public interface IGlobalResourceManager {

        /// <summary>
        /// The text of a resource key, or the key itself when there is none.
        /// </summary>
        string GetString(string alias);
    }
}
