/*
 * Declares an AppException subtype whose three constructors pass their arguments unchanged to the
 * base class.
 */
using System;
using JalvaTor.Framework.exception;

namespace JalvaTor.EAV.util.exception {
	public class AppValidateWarningException : AppException {

		public AppValidateWarningException(string message) : base(message) { }
		public AppValidateWarningException(string message, Exception ex) : base(message, ex) {}
		public AppValidateWarningException(Exception ex) : base(ex) {}
	}
}
