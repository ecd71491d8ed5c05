using System;

namespace JalvaTor.Framework.exception {

    /// <summary>
    /// An element that a reference already holds.
    /// </summary>
    public class AppAddNewReferenceElement : AppException {

        public AppAddNewReferenceElement(string message) : base(message) { }
        public AppAddNewReferenceElement(string message, Exception ex) : base(message, ex) { }
        public AppAddNewReferenceElement(Exception ex) : base(ex) { }
    }
}
