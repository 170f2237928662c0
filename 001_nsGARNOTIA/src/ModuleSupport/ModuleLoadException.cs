/*
 * Exception carrying a message and an optional inner exception. It derives from System.Exception,
 * not ModuleSupport.Exception, so catching ModuleSupport.Exception does not catch it.
 */
using System;

namespace ModuleSupport
{
    [Serializable]
    class ModuleLoadException : System.Exception
    {
        /// <summary>
        /// Nested ends with a newline, so text appended after it starts on a new line.
        /// </summary>
        public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

        public ModuleLoadException(string message)
            : base(message)
        {

        }

        public ModuleLoadException(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }

        protected ModuleLoadException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {

        }
    }
}
