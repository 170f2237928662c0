/*
 * Exception that carries a nested exception besides the usual inner one and keeps it through
 * serialization under the key "NestedException". ToString prints the type and message, then the
 * inner and nested exceptions, each between start and end markers.
 */
using System;
using System.Runtime.Serialization;
using System.Security;

namespace ModuleSupport {
    [Serializable]
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException {
        /// <summary>
        /// Deserialization constructor; it reads back the value that GetObjectData stored, so the
        /// two key strings must match.
        /// </summary>
        protected
            ModuleLoadExceptionHandlerException(
                SerializationInfo info,
                StreamingContext context)
            : base(info, context) {
            this.NestedException =
                (Exception)info.GetValue("NestedException", typeof(Exception));
        }
        public ModuleLoadExceptionHandlerException(
                    string message,
                    Exception innerException,
                    Exception nestedException)
                    : base(message, innerException) {
            this.NestedException = nestedException;
        }
        public Exception NestedException { get; set; }
        private const string formatString =
                    "\n{0}: {1}\n" +
                    "--- Start of primary exception ---\n{2}\n" +
                    "--- End of primary exception ---\n\n" +
                    "--- Start of nested exception ---\n{3}\n" +
                    "--- End of nested exception ---\n";
        public override string ToString() {
            // An absent exception prints as an empty section rather than being left out.
            string ie = (this.InnerException != null) ? this.InnerException.ToString() : string.Empty;
            string ne = (this.NestedException != null) ? this.NestedException.ToString() : string.Empty;
            return string.Format(
                ModuleLoadExceptionHandlerException.formatString,
                this.GetType(),
                this.Message != null ? this.Message : string.Empty,
                ie != null ? ie : string.Empty,
                ne != null ? ne : string.Empty);
        }
        /// <summary>
        /// Writes the base data first, then adds the nested exception.
        /// </summary>
        [SecurityCritical]
        public override void GetObjectData(
                    SerializationInfo info,
                    StreamingContext context) {
            base.GetObjectData(info, context);
            info.AddValue("NestedException", this.NestedException, typeof(Exception));
        }
    }
}
