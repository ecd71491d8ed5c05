using System;

namespace JalvaTor.Framework.exception {

    /// <summary>
    /// A reference number that cannot be generated.
    /// </summary>
    public class ReferenceNrGenerateException : AppException {

        public ReferenceNrGenerateException(string message) : base(message) { }
        public ReferenceNrGenerateException(string message, Exception ex) : base(message, ex) { }
        public ReferenceNrGenerateException(Exception ex) : base(ex) { }
    }
}
