using System;

namespace JalvaTor.Framework.exception {

    /// <summary>
    /// An error of the application; its message is a resource key or a text shown as it is.
    /// </summary>
    public class AppException : Exception {

        public AppException(string message) : base(message) { }
        public AppException(string message, Exception ex) : base(message, ex) { }
        public AppException(Exception ex) : base(ex.Message, ex) { }
    }
}
