using System;

namespace JalvaTor.Framework.exception {

    /// <summary>
    /// A record changed meanwhile by another workstation.
    /// </summary>
    public class AppSyncException : AppException {

        public AppSyncException(string message) : base(message) { }
        public AppSyncException(string message, Exception ex) : base(message, ex) { }
        public AppSyncException(Exception ex) : base(ex) { }
    }
}
