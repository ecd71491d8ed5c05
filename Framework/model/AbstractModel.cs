using System;

namespace JalvaTor.Framework.model {

    /// <summary>
    /// Base of every model.
    /// </summary>
    [Serializable]
    public abstract class AbstractModel {

        /// <summary>
        /// A member-wise copy: collections and referenced models are shared with the original.
        /// </summary>
        public virtual object Clone() {
            return MemberwiseClone();
        }

        public abstract string getDescription();
    }
}
