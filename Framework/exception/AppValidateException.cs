/*
 * A rule failure. The constructor that takes only an exception reuses that exception's message
 * through AppException.
 */
using System;

namespace JalvaTor.Framework.exception {

    /// <summary>
    /// Data that fails a rule.
    /// </summary>
    public class AppValidateException : AppException {

        public AppValidateException(string message) : base(message) { }
        public AppValidateException(string message, Exception ex) : base(message, ex) { }
        public AppValidateException(Exception ex) : base(ex) { }
    }
}
