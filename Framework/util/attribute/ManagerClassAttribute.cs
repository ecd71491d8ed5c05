using System;

namespace JalvaTor.Framework.util.attribute {

    /// <summary>
    /// Names the manager class of a model.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ManagerClassAttribute : Attribute {

        public Type manager;
    }
}
