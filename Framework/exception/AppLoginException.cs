/*
 * Raised by Authenticator for a refused login, with a resource key such as
 * error_login_unknown_user as its message.
 */
using System;

namespace JalvaTor.Framework.exception {

    /// <summary>
    /// A refused login.
    /// </summary>
    public class AppLoginException : AppException {

        public AppLoginException(string message) : base(message) { }
        public AppLoginException(string message, Exception ex) : base(message, ex) { }
        public AppLoginException(Exception ex) : base(ex) { }
    }
}
