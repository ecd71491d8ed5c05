using System;

namespace JalvaTor.Framework.events {

    public class AuthenticatorEventArgs : EventArgs {

        public AuthenticatorEventArgs(int days) {
            Days = days;
        }

        /// <summary>
        /// Days left until the ICOD validity date.
        /// </summary>
        public int Days { get; private set; }
    }
}
